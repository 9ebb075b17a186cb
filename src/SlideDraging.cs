/*
 * Turns a horizontal mouse drag on the slide into a page turn. A press records the world-space
 * start point. While the button is held, a drift of more than 2 world units left calls GoForward
 * and more than 2 right calls GoBack, if the parent SlideController allows that direction. The
 * drag then ends, so one drag turns one slide.
 */
using UnityEngine;
using UnityEngine.UI;

public class SlideDraging : MonoBehaviour
{
    private SlideController slide;
    //Makes the object change sides
    private int distance;
    private Vector2 mouseclickedPos;
    private Vector2 mouseactual;
    bool clicked = false;
    private void Start()
    {
        slide = GetComponentInParent<SlideController>();
    }
    private void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            clicked = false;
        }
        if (clicked)
        {
            mouseactual = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Positive when the pointer moved left: a start x of 3 and a current x of 0.5 give
            // 2.5, which turns forward.
            float dist = mouseclickedPos.x - mouseactual.x;
            if (dist > 2)
            {
                if (slide.canForw)
                {
                    slide.GoForward();
                    clicked = false;
                }
            }
            if (dist < -2)
            {
                if (slide.canBack)
                {
                    slide.GoBack();
                    clicked = false;
                }
            }
            Debug.Log(dist);
        }
    }

    public void clickMouse()
    {
        mouseclickedPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        clicked = true;
    }
    private void OnMouseDown()
    {
        clickMouse();
    }
}
