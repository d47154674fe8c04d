/*
 * Runs the main menu as a two-step chooser. The play button opens the card-count panel. Picking a
 * count locks all three count buttons and opens the category panel, and picking the car category
 * loads a game scene chosen by the count flag set earlier. The how-to-play button undoes every
 * selection at once, so flags, check marks and button locks must be cleared there together. Most
 * handlers play the click clip through the AudioSource fetched in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class AnaMenuScript : MonoBehaviour
{

    public GameObject oynaButton;
    public GameObject nasilOynanirButton;
    public GameObject CikisButton;
    public GameObject kartSayi;
    public GameObject KategoriSec;
    public GameObject nasilOynanirImg;

    public GameObject tik1;
    public GameObject tik2;
    public GameObject tik3;
    public GameObject tik4;
    public GameObject tik5;
    public GameObject tik6;

    /// <summary>
    /// Picking a count disables all three count buttons, so only one of these three flags gets set
    /// before nasilOynaScript clears them all. buttonarabaScript reads them to decide which scene
    /// to load.
    /// </summary>
    public bool bool15 = false;
    public bool bool20 = false;
    public bool bool25 = false;
    public bool boolaraba = false;
    public bool boolsilah = false;
    public bool booloyun = false;

    public Button sayibut1;
    public Button sayibut2;
    public Button sayibut3;
    public Button arababut;
    public Button silahbut;
    public Button oyunbut;



    private AudioSource AnaMenuSes;

    public AudioClip anaMenuses;
    public AudioClip ButontikSes;


    void Start()
    {
        // The handlers that play sound use this source, so the GameObject needs an AudioSource and
        // Start must have run before any button is pressed.
        AnaMenuSes = GetComponent<AudioSource>();
        
    }


    public void oynaScript()
    {
        kartSayi.gameObject.SetActive(true);
        nasilOynanirImg.gameObject.SetActive(false);
        AnaMenuSes.PlayOneShot(ButontikSes);

    }

    public void nasilOynaScript()
    {
        // Works as a full reset as well as a panel switch. It shows the instructions, hides both
        // choice panels and returns every button, mark and flag to its unpicked state, so the next
        // press of play starts a fresh choice.
        nasilOynanirImg.gameObject.SetActive(true);
        kartSayi.gameObject.SetActive(false);
        KategoriSec.gameObject.SetActive(false);
        AnaMenuSes.PlayOneShot(ButontikSes);


        sayibut1.interactable = true;
        sayibut2.interactable = true;
        sayibut3.interactable = true;

        tik1.gameObject.SetActive(false);
        tik2.gameObject.SetActive(false);
        tik3.gameObject.SetActive(false);
        tik4.gameObject.SetActive(false);
        tik5.gameObject.SetActive(false);
        tik6.gameObject.SetActive(false);

        bool15 = false;
        bool20 = false;
        bool25 = false;
        boolaraba = false;
        booloyun = false;
        boolsilah = false;

        arababut.interactable = true;
        silahbut.interactable = true;
        oyunbut.interactable = true;

    }

    public void button15()
    {
        bool15 = true;
        // Locks all three count buttons so a second count can't be added on top of this one; only
        // nasilOynaScript unlocks them.
        sayibut1.interactable = false;
        sayibut2.interactable = false;
        sayibut3.interactable = false;
        KategoriSec.gameObject.SetActive(true);
        tik1.gameObject.SetActive(true);
        AnaMenuSes.PlayOneShot(ButontikSes);
    }

    public void button20()
    {
        bool20 = true;
        sayibut1.interactable = false;
        sayibut2.interactable = false;
        sayibut3.interactable = false;
        KategoriSec.gameObject.SetActive(true);
        tik2.gameObject.SetActive(true);
        AnaMenuSes.PlayOneShot(ButontikSes);
    }

    public void button25()
    {
        bool25 = true;
        sayibut1.interactable = false;
        sayibut2.interactable = false;
        sayibut3.interactable = false;
        KategoriSec.gameObject.SetActive(true);
        tik3.gameObject.SetActive(true);
        AnaMenuSes.PlayOneShot(ButontikSes);
    }

    public void buttonarabaScript()
    {
        boolaraba = true;
        arababut.interactable = false;
        silahbut.interactable = false;
        oyunbut.interactable = false;
        tik4.gameObject.SetActive(true);

        // Scene mapping as written: bool15 loads "10araba", bool20 loads "15araba" and bool25
        // loads "20araba". With no count flag set, no scene loads and only the mark, the locks and
        // the click sound change.
        if(bool15)
        {
            SceneManager.LoadScene("10araba");
        }

        if (bool20)
        {
            SceneManager.LoadScene("15araba");
        }

        if (bool25)
        {
            SceneManager.LoadScene("20araba");
        }

        AnaMenuSes.PlayOneShot(ButontikSes);
    }

    public void buttonsilahScript()
    {
        // Records the choice and locks the category buttons the same way buttonarabaScript does,
        // but loads no scene and plays no click sound.
        boolsilah = true;
        arababut.interactable = false;
        silahbut.interactable = false;
        oyunbut.interactable = false;
        tik5.gameObject.SetActive(true);
    }

    public void buttonoyunScript()
    {
        booloyun = true;
        arababut.interactable=false;
        silahbut.interactable = false;
        oyunbut.interactable = false;
        tik6.gameObject.SetActive(true);
    }

    public void cikis()
    {
        AnaMenuSes.PlayOneShot(ButontikSes);
        Application.Quit();
    }
}
