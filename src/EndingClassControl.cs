/*
 * Plays the end-of-class sequence: End sets the Animator "end" flag, starts the child "Image"
 * sound a quarter second later and, ten real-time seconds after that, asks GeneralScript to end
 * the class; SetParticles separately spawns three celebration prefabs.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
#pragma warning disable 0219, 0649
public class EndingClassControl : MonoBehaviour
{
    MitsukuFace mitsuku;

    void Awake()
    {
        mitsuku = GetComponent<MitsukuFace>();
    }

    public void End()
    {
        StartCoroutine(waitToEnd());
    }

    IEnumerator waitToEnd()
    {
        Animator anime = GetComponent<Animator>();
        anime.SetBool("end", true);

        // Real-time waits keep this sequence running even if the time scale is changed.
        yield return new WaitForSecondsRealtime(0.25f);

        transform.Find("Image").GetComponent<AudioSource>().Play();

        yield return new WaitForSecondsRealtime(10f);
        GeneralScript general = GeneralScript.instance;
        general.EndClass();
    }

    public void SetParticles()
    {
        Instantiate(Resources.Load<GameObject>("Ending/ParticleWin"));
        Instantiate(Resources.Load<GameObject>("Ending/ParticleWin 2"));
        Instantiate(Resources.Load<GameObject>("Ending/ParticelStars"));
    }
}
