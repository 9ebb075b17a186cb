/*
 * A player component whose StartRunning fires the Run animator trigger; its FixedUpdate and Jump
 * perform no actions.
 */
using UnityEngine;

public class StPatrickPlayer : MonoBehaviour
{
    private Animator anim;
    private bool isRunning;

    void Awake()
    {
        anim = GetComponent<Animator>();
    }

    public void StartRunning()
    {
        anim.SetTrigger("Run");
    }

    public void FixedUpdate()
    {
        if (isRunning)
        {
           
        }
    }

    public void Jump()
    {
        
    }
}
