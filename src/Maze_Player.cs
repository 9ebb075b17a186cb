/*
 * Moves a 2D rigidbody from the on-screen Joystick. FixedUpdate sets the velocity to the joystick
 * direction times limitF while canMove is true. Kill clears canMove and zeroes the velocity.
 */
using UnityEngine;

public class Maze_Player : MonoBehaviour
{
    public Vector2 previousMovement = new Vector2(0, 0);
    public bool canMove = true;
    //Thisrb
    private Rigidbody2D thisRB;
    private float limitF = 5;
    private Animator anim;
    private Joystick joy;

    void Awake()
    {
        thisRB = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        joy = GameObject.Find("Joystick").GetComponent<Joystick>();
    }

    private void FixedUpdate()
    {
        if(canMove)
            Move();
    }

    public void Move()
    {
        // The direction is scaled by limitF, so a direction of (1, 0) gives a velocity of (5, 0).
        thisRB.velocity = joy.Direction * limitF;
    }

    public void MoveHorizontal(float multiplier)
    {
        thisRB.velocity = Vector2.zero;
        previousMovement = new Vector2(multiplier * limitF, 0);
    }

    public void MoveVertical(float multiplier)
    {
        thisRB.velocity = Vector2.zero;
        previousMovement = new Vector2(0, multiplier * limitF);
    }

    public void Kill()
    {
        canMove = false;
        thisRB.velocity = Vector2.zero;
    }
}
