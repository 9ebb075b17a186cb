/*
 * Starts the animation for entering a lesson: EnterClass stores the chosen ClassControl and colour
 * and fires the "enterClass" trigger. ChangeScene later forwards to that stored ClassControl.
 */
using UnityEngine;

public class AnimeMenuSupport : MonoBehaviour
{
    public static AnimeMenuSupport instance;
    private void Awake()
    {
        instance = this;
    }

    public ClassControl classControl;

    public void EnterClass(ClassControl control, Color colorChange)
    {
        StepsShow_Control.colorToShow = colorChange;
        GameObject.Find("ImgChangeScene").GetComponent<UnityEngine.UI.Image>().color = colorChange;
        classControl = control;
        GetComponent<Animator>().SetTrigger("enterClass");
    }

    public void ChangeScene()
    {
        // Requires EnterClass to have set classControl first.
        classControl.ChangeScene();
    }

    public void ExcludeFirstObject(){
        GameObject obj = GameObject.Find("HideText");
        Destroy(obj);
    } 
}
