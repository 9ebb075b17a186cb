/*
 * Hides the game canvas while the tutorial plays, starts the tutorial animation on request, and
 * shows the canvas again when the tutorial is destroyed.
 */
using UnityEngine;

public class tutorial_Globo : MonoBehaviour
{
    public Animator anim_tuto;
    public GameObject tutorial;
    public GameObject btnstart;

    private GameObject canvasGame;
    public GameObject originalCamera;

    void Awake()
    {
        canvasGame = GameObject.Find("CanvasGame");
        canvasGame.SetActive(false);
    }

    public void DestroyTutorial()
    {
        canvasGame.SetActive(true);
        Debug.Log("Bruh");
        Destroy(tutorial);
    }
    public void Start_Tutorial()
    {
        anim_tuto.SetTrigger("Animated");
        Destroy(btnstart);
    }
}
