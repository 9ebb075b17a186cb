using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class btnController271 : MonoBehaviour
{
    //Control variable
    public bool sound;
    public bool correct, wrong, nextStage;

    public AudioClip Acorrect, Awrong;

    public bool animeThis = false;

    //Animation variable
    int mult = 1;


    //Components
    Button btn;
    AudioSource buttonAudio;

    //GameObjects
    public GameObject next;



    private void OnEnable()
    {
        buttonAudio = GetComponent<AudioSource>();
        btn = GetComponent<Button>();

        if (!nextStage)
        {
            next.SetActive(false);
        }
    }

    public void ClickButton() //Call when press the button
    {
        //Add sound if the sound is true
        if (sound)
        {
            GetComponent<AudioSource>().Play();
        }

        //Play the sound if the answer is correct
        else if (correct)
        {
            StartCoroutine(CorrectSound());
        }

        //Play the sound if the asnswer is wrong
        else if (wrong)
        {
            StartCoroutine(WrongSound());
        }

        //Call next stage method
        else if (nextStage)
        {
            Controller271.instance.NextStage();
        }
    }


    IEnumerator CorrectSound() //Play correct sound
    {
        buttonAudio.clip = Acorrect;
        buttonAudio.Play();

        btn.image.color = new Color(0, 255, 0);

        yield return new WaitForSeconds(2);

        next.SetActive(true);
    }


    IEnumerator WrongSound() //Play wrong sound
    {
        buttonAudio.clip = Awrong;
        buttonAudio.Play();

        btn.image.color = new Color(255, 0, 0);

        yield return new WaitForSeconds(2);

        Destroy(this);
    }

    private void Update()
    {
        //Call the animation if can animate this object
        if (animeThis)
        {
            AnimationSize();
        }
    }


    void AnimationSize() //Animate the object, increasing or lowering the size of the button.
    {
        float actualSize = Time.deltaTime / 4;

        transform.localScale += new Vector3(actualSize, actualSize, actualSize) * mult;

        if(transform.localScale.x > 1.2f && mult == 1)
        {
            mult = -1;
        }

        else if(transform.localScale.x < 1f && mult == -1)
        {
            mult = 1;
        }
    }
}
