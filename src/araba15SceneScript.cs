/*
 * Runs a timed pair-matching board of eighteen cards in nine fixed pairs: 1–4, 2–3, 5–9, 6–10,
 * 7–8, 11–13, 12–14, 15–16 and 17–18. Each card handler fades that card's cover, marks it picked
 * and raises counter. On the second pick, with the fixed partner also marked, both covers are
 * hidden, both k#t objects are shown and 100 is added to puan. Update resets the round after every
 * two picks by fading all covers back in and clearing all eighteen flags. It also counts down the
 * 60-second clock and shows the game-over panel at 900 points or on time-out.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class araba15SceneScript : MonoBehaviour
{
    /// <summary>
    /// Seconds remaining. Update counts it down by frame time while the board is unfinished, and
    /// the label shows it truncated, so 12.9 shows as 12.
    /// </summary>
    public float zaman = 60f;

    public Text zamanText;
    public Text puanText;
    public Text puanText2;


    /// <summary>
    /// One picked flag per card for the current round of two picks. A handler scores only if its
    /// own flag and its fixed partner's flag are both true when counter is 2.
    /// </summary>
    public bool k1b = false;
    public bool k2b = false;
    public bool k3b = false;
    public bool k4b = false;
    public bool k5b = false;
    public bool k6b = false;
    public bool k7b = false;
    public bool k8b = false;
    public bool k9b = false;
    public bool k10b = false;
    public bool k11b = false;
    public bool k12b = false;
    public bool k13b = false;
    public bool k14b = false;
    public bool k15b = false;
    public bool k16b = false;
    public bool k17b = false;
    public bool k18b = false;

    /// <summary>
    /// Covers: faded to transparent over one second on pick, faded back by Update after the round,
    /// and deactivated for good once their pair matches.
    /// </summary>
    public GameObject k1o;
    public GameObject k2o;
    public GameObject k3o;
    public GameObject k4o;
    public GameObject k5o;
    public GameObject k6o;
    public GameObject k7o;
    public GameObject k8o;
    public GameObject k9o;
    public GameObject k10o;
    public GameObject k11o;
    public GameObject k12o;
    public GameObject k13o;
    public GameObject k14o;
    public GameObject k15o;
    public GameObject k16o;
    public GameObject k17o;
    public GameObject k18o;

    /// <summary>
    /// Matched-state objects, shown in pairs by the handlers and never hidden again in this script.
    /// </summary>
    public GameObject k1t;
    public GameObject k2t;
    public GameObject k3t;
    public GameObject k4t;
    public GameObject k5t;
    public GameObject k6t;
    public GameObject k7t;
    public GameObject k8t;
    public GameObject k9t;
    public GameObject k10t;
    public GameObject k11t;
    public GameObject k12t;
    public GameObject k13t;
    public GameObject k14t;
    public GameObject k15t;
    public GameObject k16t;
    public GameObject k17t;
    public GameObject k18t;

    /// <summary>
    /// Update activates this panel on 900 points or when zaman reaches 0, and nothing here hides it
    /// again.
    /// </summary>
    public GameObject oyunBittiMenuImg;

    /// <summary>
    /// counter holds picks since the last reset (Update resets it at 2). puan runs from 0 to 900 in
    /// steps of 100 for nine pairs, and Update treats exactly 900 as a finished board.
    /// </summary>
    public int counter = 0;
    public int puan = 0;

    private AudioSource sesler;

    public AudioClip GameSceneMusic;
    public AudioClip tiklamaMusic;

    void Start()
    {
        // Fetched from the same GameObject; every handler plays its click through it, so Start
        // must run before any card is pressed.
        sesler = GetComponent<AudioSource>();
    }


    /// <summary>
    /// Flag and counter are updated before the test so this card already counts. Example: pick 1
    /// then 4. Card 1 leaves counter at 1 with k4b false; card 4 makes counter 2 with both flags
    /// true, so both pair objects show and puan gains 100.
    /// </summary>
    public void araba10kart1sc()
    {
        sesler.PlayOneShot(tiklamaMusic);
        k1b = true;
        // The fade is started even when this pick turns out to be a miss; Update's fade back to 1
        // is what restores the cover.
        k1o.GetComponent<Image>().DOFade(0f, 1f);
        counter++;
        if (k4b && k1b && counter == 2)
        {
            k1t.gameObject.SetActive(true);
            k4t.gameObject.SetActive(true);
            // Deactivating both covers takes the pair off the board for the rest of the scene.
            // Update still clears their flags afterwards because counter is 2.
            k1o.gameObject.SetActive(false);
            k4o.gameObject.SetActive(false);
            puan = puan + 100;
        }

    }
    /// <summary>
    /// Cards 2 and 3 form a pair, and both handlers run the same test, so the pair scores whichever
    /// of the two is picked second.
    /// </summary>
    public void araba10kart2sc()
    {
        sesler.PlayOneShot(tiklamaMusic);
        k2b = true;
        k2o.GetComponent<Image>().DOFade(0f, 1f);
        counter++;
        if (k2b && k3b && counter == 2)
        {
            k2t.gameObject.SetActive(true);
            k3t.gameObject.SetActive(true);
            k2o.gameObject.SetActive(false);
            k3o.gameObject.SetActive(false);
            puan = puan + 100;
        }

    }
    public void araba10kart3sc()
    {
        sesler.PlayOneShot(tiklamaMusic);
        k3b = true;
        k3o.GetComponent<Image>().DOFade(0f, 1f);
        counter++;
        if (k2b && k3b && counter == 2)
        {
            k2t.gameObject.SetActive(true);
            k3t.gameObject.SetActive(true);
            k2o.gameObject.SetActive(false);
            k3o.gameObject.SetActive(false);
            puan = puan + 100;
        }

    }
    public void araba10kart4sc()
    {
        sesler.PlayOneShot(tiklamaMusic);
        k4b = true;
        k4o.GetComponent<Image>().DOFade(0f, 1f);
        counter++;
        if (k4b && k1b && counter == 2)
        {
            k1t.gameObject.SetActive(true);
            k4t.gameObject.SetActive(true);
            k1o.gameObject.SetActive(false);
            k4o.gameObject.SetActive(false);
            puan = puan + 100;
        }
    }
    /// <summary>
    /// Pairs need not be neighbours: card 5's partner is 9. Picking 5 then 6 gives counter 2 with
    /// k9b false and k10b false, so neither handler scores and Update fades both covers back.
    /// </summary>
    public void araba10kart5sc()
    {
        sesler.PlayOneShot(tiklamaMusic);
        k5b = true;
        k5o.GetComponent<Image>().DOFade(0f, 1f);
        counter++;
        if (k5b && k9b && counter == 2)
        {
            k5t.gameObject.SetActive(true);
            k9t.gameObject.SetActive(true);
            k5o.gameObject.SetActive(false);
            k9o.gameObject.SetActive(false);
            puan = puan + 100;
        }
    }
    public void araba10kart6sc()
    {
        sesler.PlayOneShot(tiklamaMusic);
        k6b = true;
        k6o.GetComponent<Image>().DOFade(0f, 1f);
        counter++;
        if (k10b && k6b && counter == 2)
        {
            k10t.gameObject.SetActive(true);
            k6t.gameObject.SetActive(true);
            k10o.gameObject.SetActive(false);
            k6o.gameObject.SetActive(false);
            puan = puan + 100;
        }
    }
    public void araba10kart7sc()
    {
        sesler.PlayOneShot(tiklamaMusic);
        k7b = true;
        k7o.GetComponent<Image>().DOFade(0f, 1f);
        counter++;
        if (k7b && k8b && counter == 2)
        {
            k7t.gameObject.SetActive(true);
            k8t.gameObject.SetActive(true);
            k7o.gameObject.SetActive(false);
            k8o.gameObject.SetActive(false);
            puan = puan + 100;
        }
    }
    public void araba10kart8sc()
    {
        sesler.PlayOneShot(tiklamaMusic);
        k8b = true;
        k8o.GetComponent<Image>().DOFade(0f, 1f);
        counter++;
        if (k7b && k8b && counter == 2)
        {
            k7t.gameObject.SetActive(true);
            k8t.gameObject.SetActive(true);
            k7o.gameObject.SetActive(false);
            k8o.gameObject.SetActive(false);
            puan = puan + 100;
        }
    }
    public void araba10kart9sc()
    {
        sesler.PlayOneShot(tiklamaMusic);
        k9b = true;
        k9o.GetComponent<Image>().DOFade(0f, 1f);
        counter++;
        if (k5b && k9b && counter == 2)
        {
            k5t.gameObject.SetActive(true);
            k9t.gameObject.SetActive(true);
            k5o.gameObject.SetActive(false);
            k9o.gameObject.SetActive(false);
            puan = puan + 100;
        }
    }
    public void araba10kart10sc()
    {
        sesler.PlayOneShot(tiklamaMusic);
        k10b = true;
        k10o.GetComponent<Image>().DOFade(0f, 1f);
        counter++;
        if (k10b && k6b && counter == 2)
        {
            k10t.gameObject.SetActive(true);
            k6t.gameObject.SetActive(true);
            k10o.gameObject.SetActive(false);
            k6o.gameObject.SetActive(false);
            puan = puan + 100;
        }
    }
    /// <summary>
    /// Card 11 pairs with 13, skipping 12. Picking 11 then 12 is a miss even though the numbers are
    /// adjacent.
    /// </summary>
    public void araba10kart11sc()
    {
        sesler.PlayOneShot(tiklamaMusic);
        k11b = true;
        k11o.GetComponent<Image>().DOFade(0f, 1f);
        counter++;
        if (k11b && k13b && counter == 2)
        {
            k11t.gameObject.SetActive(true);
            k13t.gameObject.SetActive(true);
            k11o.gameObject.SetActive(false);
            k13o.gameObject.SetActive(false);
            puan = puan + 100;
        }
    }
    /// <summary>
    /// Card 12 pairs with 14, so its test reads k14b. Card 14's handler tests the same two flags.
    /// </summary>
    public void araba10kart12sc()
    {
        sesler.PlayOneShot(tiklamaMusic);
        k12b = true;
        k12o.GetComponent<Image>().DOFade(0f, 1f);
        counter++;
        if (k12b && k14b && counter == 2)
        {
            k12t.gameObject.SetActive(true);
            k14t.gameObject.SetActive(true);
            k12o.gameObject.SetActive(false);
            k14o.gameObject.SetActive(false);
            puan = puan + 100;
        }
    }
    public void araba10kart13sc()
    {
        sesler.PlayOneShot(tiklamaMusic);
        k13b = true;
        k13o.GetComponent<Image>().DOFade(0f, 1f);
        counter++;
        if (k11b && k13b && counter == 2)
        {
            k11t.gameObject.SetActive(true);
            k13t.gameObject.SetActive(true);
            k11o.gameObject.SetActive(false);
            k13o.gameObject.SetActive(false);
            puan = puan + 100;
        }
    }
    public void araba10kart14sc()
    {
        sesler.PlayOneShot(tiklamaMusic);
        k14b = true;
        k14o.GetComponent<Image>().DOFade(0f, 1f);
        counter++;
        if (k12b && k14b && counter == 2)
        {
            k12t.gameObject.SetActive(true);
            k14t.gameObject.SetActive(true);
            k12o.gameObject.SetActive(false);
            k14o.gameObject.SetActive(false);
            puan = puan + 100;
        }
    }
    /// <summary>
    /// Cards 15 and 16 are a plain adjacent pair; either order scores, as long as no other pick
    /// came between them.
    /// </summary>
    public void araba10kart15sc()
    {
        sesler.PlayOneShot(tiklamaMusic);
        k15b = true;
        k15o.GetComponent<Image>().DOFade(0f, 1f);
        counter++;
        if (k15b && k16b && counter == 2)
        {
            k15t.gameObject.SetActive(true);
            k16t.gameObject.SetActive(true);
            k15o.gameObject.SetActive(false);
            k16o.gameObject.SetActive(false);
            puan = puan + 100;
        }
    }
    public void araba10kart16sc()
    {
        sesler.PlayOneShot(tiklamaMusic);
        k16b = true;
        k16o.GetComponent<Image>().DOFade(0f, 1f);
        counter++;
        if (k15b && k16b && counter == 2)
        {
            k15t.gameObject.SetActive(true);
            k16t.gameObject.SetActive(true);
            k15o.gameObject.SetActive(false);
            k16o.gameObject.SetActive(false);
            puan = puan + 100;
        }
    }
    /// <summary>
    /// Last pair, 17 and 18. Matching it completes the ninth pair only if the other eight were
    /// already matched, which brings puan to 900.
    /// </summary>
    public void araba10kart17sc()
    {
        sesler.PlayOneShot(tiklamaMusic);
        k17b = true;
        k17o.GetComponent<Image>().DOFade(0f, 1f);
        counter++;
        if (k17b && k18b && counter == 2)
        {
            k17t.gameObject.SetActive(true);
            k18t.gameObject.SetActive(true);
            k17o.gameObject.SetActive(false);
            k18o.gameObject.SetActive(false);
            puan = puan + 100;
        }
    }
    public void araba10kart18sc()
    {
        sesler.PlayOneShot(tiklamaMusic);
        k18b = true;
        k18o.GetComponent<Image>().DOFade(0f, 1f);
        counter++;
        if (k17b && k18b && counter == 2)
        {
            k17t.gameObject.SetActive(true);
            k18t.gameObject.SetActive(true);
            k17o.gameObject.SetActive(false);
            k18o.gameObject.SetActive(false);
            puan = puan + 100;
        }
    }

    /// <summary>
    /// Restart by reloading the scene, which rebuilds every flag, counter, score and timer at its
    /// saved value.
    /// </summary>
    public void tekrarOyna15Araba()
    {
        sesler.PlayOneShot(tiklamaMusic);
        SceneManager.LoadScene("15araba");
    }

    /// <summary>
    /// Leaves the board for the menu scene. Any unfinished score is discarded because puan lives
    /// only on this component.
    /// </summary>
    public void menuyeDonButton()
    {
        sesler.PlayOneShot(tiklamaMusic);
        SceneManager.LoadScene("menu");
    }

    private void Update()
    {
        // Runs once per frame; as soon as a second pick has been counted, the round is closed
        // here, whether or not the handler scored it. The inner check always passes because
        // counter was just set to 0.
        if (counter == 2)
        {
            counter = 0;

            if (counter == 0)
            {

                // All eighteen covers are faded back in, not just the two picked ones, which is
                // harmless for covers already opaque and has no visible effect on deactivated
                // ones.
                k1o.GetComponent<Image>().DOFade(1f, 1f);
                k2o.GetComponent<Image>().DOFade(1f, 1f);
                k3o.GetComponent<Image>().DOFade(1f, 1f);
                k4o.GetComponent<Image>().DOFade(1f, 1f);
                k5o.GetComponent<Image>().DOFade(1f, 1f);
                k6o.GetComponent<Image>().DOFade(1f, 1f);
                k7o.GetComponent<Image>().DOFade(1f, 1f);
                k8o.GetComponent<Image>().DOFade(1f, 1f);
                k9o.GetComponent<Image>().DOFade(1f, 1f);
                k10o.GetComponent<Image>().DOFade(1f, 1f);
                k11o.GetComponent<Image>().DOFade(1f, 1f);
                k12o.GetComponent<Image>().DOFade(1f, 1f);
                k13o.GetComponent<Image>().DOFade(1f, 1f);
                k14o.GetComponent<Image>().DOFade(1f, 1f);
                k15o.GetComponent<Image>().DOFade(1f, 1f);
                k16o.GetComponent<Image>().DOFade(1f, 1f);
                k17o.GetComponent<Image>().DOFade(1f, 1f);
                k18o.GetComponent<Image>().DOFade(1f, 1f);
                k1b = false;
                k2b = false;
                k3b = false;
                k4b = false;
                k5b = false;
                k6b = false;
                k7b = false;
                k8b = false;
                k9b = false;
                k10b = false;
                k11b = false;
                k12b = false;
                k13b = false;
                k14b = false;
                k15b = false;
                k16b = false;
                k17b = false;
                k18b = false;

            }
        }
        // 900 is nine pairs × 100, the full score for this board. Once it is reached or time runs
        // out, the countdown stops and the labels freeze at the final score.
        if (zaman > 0 && puan != 900)
        {
            // Counting down and refreshing the labels happen only in this branch, so on a full
            // board the clock freezes at the remaining seconds.
            zaman -= Time.deltaTime;
            zamanText.text = "" + (int)zaman;
            puanText.text = "" + puan;
            puanText2.text = "" + puan;
        }

        // Full board: the panel is shown and both score labels are set to 900 every frame from
        // then on.
        if (puan == 900)
        {
            oyunBittiMenuImg.gameObject.SetActive(true);
            puanText.text = "" + puan;
            puanText2.text = "" + puan;
        }

        // Time-out path: zaman may already be just below 0 from the last subtraction, and only
        // puanText2 is refreshed here.
        if (zaman <= 0)
        {
            oyunBittiMenuImg.gameObject.SetActive(true);
            puanText2.text = "" + puan;
        }
    }

}
