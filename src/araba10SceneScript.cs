/*
 * Runs a timed pair-matching board of ten cards in five fixed pairs: 1–4, 2–3, 5–9, 6–10 and 7–8.
 * Each card handler fades that card's cover out, marks the card picked and raises counter. When it
 * is the second pick and its fixed partner is also marked, both covers are hidden for good, both
 * k#t objects are shown and 100 points are added. Update then sees counter at 2 and resets the
 * round, fading every cover back in and clearing every flag. Update also runs the 60-second clock
 * and shows the game-over panel on a full score or when time runs out.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class araba10SceneScript : MonoBehaviour
{


    /// <summary>
    /// Seconds left. Update subtracts frame time from it and displays only the whole-number part,
    /// so 59.7 shows as 59.
    /// </summary>
    public float zaman = 60f;

    public Text zamanText;
    public Text puanText;
    public Text puanText2;

    /// <summary>
    /// Picked-this-round flags, one per card. A pair scores only when both partner flags are true
    /// on the second pick, and Update clears all of them after every two picks.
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

    /// <summary>
    /// Cover images: each fades out when its card is picked and is deactivated when its pair is
    /// matched.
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

    /// <summary>
    /// Shown in place of the covers once their pair is matched; nothing in this script hides them
    /// again.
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

    public GameObject oyunBittiMenuImg;

    /// <summary>
    /// counter is the number of picks since Update's last reset, which happens at 2; puan is the
    /// score, 100 per matched pair.
    /// </summary>
    public int counter = 0;
    public int puan = 0;

    private AudioSource sesler1;

    public AudioClip GameSceneMusic1;
    public AudioClip tiklamaMusic1;

    void Start()
    {
        sesler1 = GetComponent<AudioSource>();
    }

    public void araba10kart1sc()
    {
        // Order matters: the flag is set and counter raised before the test, so the test already
        // sees this card as picked. Example: pick 4 then 1. Card 4 leaves counter at 1; card 1
        // makes it 2 with k4b and k1b both true, so 100 is added. Picking card 1 twice also gives
        // counter 2, but k4b is false, so it counts as a miss.
        sesler1.PlayOneShot(tiklamaMusic1);
        k1b = true;
        // Fades the cover to transparent over one second; Update fades it back after the round
        // unless a match has already deactivated it.
        k1o.GetComponent<Image>().DOFade(0f, 1f);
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
    /// Same steps as card 1, applied to the 2–3 pair. Each card handler differs only in its own
    /// card and its fixed partner, and both cards of a pair run the same test.
    /// </summary>
    public void araba10kart2sc()
    {
        sesler1.PlayOneShot(tiklamaMusic1);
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
        sesler1.PlayOneShot(tiklamaMusic1);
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
        sesler1.PlayOneShot(tiklamaMusic1);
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
    public void araba10kart5sc()
    {
        sesler1.PlayOneShot(tiklamaMusic1);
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
        sesler1.PlayOneShot(tiklamaMusic1);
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
        sesler1.PlayOneShot(tiklamaMusic1);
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
        sesler1.PlayOneShot(tiklamaMusic1);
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
        sesler1.PlayOneShot(tiklamaMusic1);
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
        sesler1.PlayOneShot(tiklamaMusic1);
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

    public void tekrarOyna10Araba()
    {
        sesler1.PlayOneShot(tiklamaMusic1);
        // The only restart path: reloading rebuilds the board with zaman, puan, counter and all
        // flags at the values saved in the scene.
        SceneManager.LoadScene("10araba");
    }
    
    public void menuyeDonButton()
    {
        sesler1.PlayOneShot(tiklamaMusic1);
        SceneManager.LoadScene("menu");
    }

    private void Update()
    {
        if (counter == 2)
        {
            // Ends the round once two picks are in, matched or not. The inner check always passes
            // because counter was just set to 0. Example: pick 1 then 2, which is not a pair, so
            // both covers fade back in and both flags are cleared. A matched pair's flags are
            // cleared here too, after the handler has already scored it.
            counter = 0;

            if (counter == 0)
            {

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

            }
        }
        // 500 is five pairs × 100, the full score for this board. The timer and both score labels
        // stop updating once that score is reached or time runs out, the labels at the final score.
        if (zaman > 0 && puan!=500)
        {
            zaman -= Time.deltaTime;
            zamanText.text = "" + (int)zaman;
            puanText.text = "" + puan;
            puanText2.text = "" + puan;
        }

        // Full board: the panel is activated and stays up, because nothing in this script turns it
        // off.
        if (puan==500)
        {
            oyunBittiMenuImg.gameObject.SetActive(true);
            puanText.text = "" + puan;
            puanText2.text = "" + puan;
        }

        // Time-out case: the last countdown pass can leave zaman slightly below 0. Only puanText2
        // is refreshed here.
        if (zaman <= 0)
        {
            oyunBittiMenuImg.gameObject.SetActive(true);
            puanText2.text = "" + puan;
        }
    }

}
