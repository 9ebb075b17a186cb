/*
 * Controls one item in a listening activity. buttonAction reveals obj_go, and soundLiberate plays
 * the item's animation and then its clips in order. HideImages then hides obj_go again and sets
 * listen, which Check polls to tell when every item has been heard. The static is_aper is shared
 * by all instances, so only one item's object can be open at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Buttons_Controller : MonoBehaviour
{
    public GameObject obj_go;

    public Animator anim;
    public bool is_click = false;
    public Outline obj_ot;
    /// <summary>
    /// Static, so while one item is open, buttonAction does nothing on every other item until that
    /// item's HideImages clears it.
    /// </summary>
    public static bool is_aper = false;
    public bool listen = false;
    public AudioSource audio;
    public AudioClip[] audioClips;

    // Start is called before the first frame update
    void Start()
    {
        audio = this.GetComponent<AudioSource>();
        obj_go.SetActive(false);
        is_aper = false;
    }


    // Update is called once per frame
    void Update()
    {

    }

    public void buttonAction()
    {
        if (!is_aper)
        {
            obj_go.SetActive(true);
            is_aper = true;
        }
    }
    public void soundLiberate()
    {
        if (!is_click)
        {
            anim.SetTrigger("Anim_ok");
            StartCoroutine(playAudioSequentially(1.5f));
            is_click = true;
        }
    }

    IEnumerator HideImages(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        is_aper = false;
        obj_go.SetActive(false);
        listen = true;
    }

    IEnumerator playAudioSequentially(float time)
    {
        yield return new WaitForSeconds(time);

        for (int i = 0; i < audioClips.Length; i++)
        {
            audio.clip = audioClips[i];
            audio.Play();
            while (audio.isPlaying)
                yield return null;
        }
        // is_click is cleared as soon as the hide is scheduled, so soundLiberate can start a new
        // sequence during the 3.2 s wait.
        StartCoroutine(HideImages(3.2f));
        is_click = false;
    }
}
