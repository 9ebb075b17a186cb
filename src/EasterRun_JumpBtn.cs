/*
 * Jump button for the runner. A full click makes the player jump. Pressing down caches the
 * player's Rigidbody2D and starts a short coroutine, and releasing sets doBreak while that
 * coroutine handle is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class EasterRun_JumpBtn : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler
{

    private Image thisImg;
    private Rigidbody2D pRB;

    Coroutine running = null;

    bool doBreak = false;

    public void Awake()
    {
        thisImg = GetComponent<Image>();   
    }

    public void OnPointerClick(PointerEventData data)
    {
        // A click is raised only when the pointer is released over the same object it was pressed
        // on.
        EasterRun_Player.instance.Jump();
    }

    public void OnPointerDown(PointerEventData data)
    {
        if(!pRB)
            pRB = EasterRun_Player.instance.GetRB2D();

        // running is checked so that only one SuperJump coroutine can be started through this
        // handle.
        if(running == null)
            running = StartCoroutine(SuperJump());
    }
    
    public void OnPointerUp(PointerEventData data)
    {
        if (running != null)
        {
            if(!doBreak)
                doBreak = true;
        }
    }

    IEnumerator SuperJump()
    {
        // The loop runs once: it waits 0.1 s, then checks doBreak.
        for (int i = 0; i < 1; i++)
        {
            yield return new WaitForSeconds(0.1f);
            if (doBreak)
                break;
        }
    }
}
