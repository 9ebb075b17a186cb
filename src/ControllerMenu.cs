/*
 * Prices an order menu. Each frame, CheckPrice maps the current Food and Drink label texts to
 * prices, Soma shows their sum, and once both labels are non-empty the audio button object is
 * shown. ButtonAudio plays audioClips in order and then marks the game finished on GameControl.
 * Start clears the static flags and GameControl's flags and hides the audio button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ControllerMenu : MonoBehaviour
{
    public static bool finishedGame = false;
    public static bool ended = false;

    public Text food;
    public Text drink;
    public Text price;
    public float foodprice;
    public float drinkprice;
    public static float pricecommand;
    public GameObject playAudio;

    public AudioSource audioSource;
    public AudioClip[] audioClips;



    void Start()
    {
        ended = false;
        finishedGame = false;
        GameControl g = GameObject.Find("GameControl").GetComponent<GameControl>();
        g.ended = false;
        g.finishedGame = false;
        g.failedGame = false;
        pricecommand = 0;
        playAudio.SetActive(false);
    }
    void Update()
    {
        // Prices are updated before summing, so the displayed total matches this frame's labels.
        CheckPrice();
        Soma();
        // Nothing hides playAudio again, so once both choices exist the button stays available.
        if(food.text != "" && drink.text != "")
        {
            playAudio.SetActive(true);
        }
    }

    void Soma()
    {
        pricecommand = foodprice + drinkprice;
        // For example, X-BURGUER and Cola give 12 + 3.99 = 15.99.
        price.text = "$" + pricecommand.ToString();
    }
    /// <summary>
    /// A label text that matches no case leaves the previous price untouched. For example, an empty
    /// food label keeps foodprice at its Inspector value.
    /// </summary>
    void CheckPrice()
    { 
        if (food.text == "X-BURGUER")
        {
            foodprice = 12;
        }

        if (food.text == "X-BURGUER BACON")
        {
            foodprice = 13;
        }

        if (food.text == "DOUBLE X")
        {
            foodprice = 14;
        }

        if (food.text == "X-BURGUER TRIPLE")
        {
            foodprice = 14.5f;
        }

        if(food.text == "An Original Cheese")
        {
            foodprice = 15;
        }

        if (food.text == "A Hot Dog")
        {
            foodprice = 7;
        }

        if (food.text == "A Chicken Sandwich")
        {
            foodprice = 7.5f;
        }

        if (food.text == "An Italian Sausage")
        {
            foodprice = 8;
        }

        if (food.text == "A Grilled Cheese")
        {
            foodprice = 9;
        }
        if (drink.text == "Cola")
        {
            drinkprice = 3.99f;
        }

        if (drink.text == "Lemon Tea")
        {
            drinkprice = 4;
        }

        if (drink.text == "Coffee")
        {
            drinkprice = 2;
        }

        if (drink.text == "Ice Water")
        {
            drinkprice = 2.15f;
        }

        if (drink.text == "Orange Juice")
        {
            drinkprice = 3.75f;
        }
    }

    public void ButtonAudio()
    {
        StartCoroutine(playAudioSequentially(5));
    }
    IEnumerator playAudioSequentially(int wait)
    {
        // The first yield delays the sequence by one frame.
        yield return null;

        for (int i = 0; i < audioClips.Length; i++)
        {
            audioSource.clip = audioClips[i];
            audioSource.Play();

            // isPlaying is checked only every wait seconds (5 from ButtonAudio), so there can be
            // up to that long a gap between one clip ending and the next starting.
            while (audioSource.isPlaying)
            {
                yield return new WaitForSeconds(wait);
            }
        }
        // With an empty clip array, win runs one frame after the button press.
        win();
    }

    
    void win()
    {
        GameControl g = GameObject.Find("GameControl").GetComponent<GameControl>();
        g.finishedGame = true;
    }
}
