/*
 * The runner. While canGo is set it moves right at a constant speed, and it checks for ground with
 * a short downward ray from the "Pew" child. Jumping is allowed when grounded or during a brief
 * coyote window after walking off an edge, followed by a cooldown. Die stops the player and
 * reports the loss once. Respawn returns the player to the start, turns camera following back on,
 * and lets the player run again after one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EasterRun_Player : MonoBehaviour
{
    private Rigidbody2D rb;

    public bool canGo = false;

    private Transform pew;

    private bool previousStateGround = false;
    private bool coyote = false;
    private bool canJump = true;

    Coroutine running = null;

    SpriteRenderer sr;

    Animator anim;

    public static EasterRun_Player instance;

    Vector3 startingPos;

    public void Awake()
    {
        instance = this;

        startingPos = this.transform.position;

        anim = GetComponent<Animator>();

        pew = transform.Find("Pew").GetComponent<Transform>();

        rb = GetComponent<Rigidbody2D>();

        sr = GetComponentInChildren<SpriteRenderer>(); 
    }

    public void FixedUpdate()
    {
        isGrounded();

        // Tilts the sprite by the negative horizontal speed in degrees, so 15 units per second
        // gives -15 degrees and standing still gives upright.
        Vector3 rotationToSet = new Vector3(0, 0, -rb.velocity.x);

        sr.transform.rotation = Quaternion.Euler(rotationToSet);

        if (canGo)
        {
            // Horizontal speed is forced to 15 on every step, while vertical speed is kept so
            // gravity and jumps still act.
            rb.velocity = new Vector2(15, rb.velocity.y);
        }
        else
        {
            // Zeroes vertical speed too, so a stopped player hangs in place instead of falling.
            rb.velocity = Vector2.zero;
        }

        // Coyote time starts only when leaving the ground with canJump true. A real jump sets
        // canJump false through the cooldown, so it never triggers coyote time.
        if (previousStateGround && !isGrounded() && running == null && canJump)
        {
            running = StartCoroutine(CoyoteTime());
        }

        if (!previousStateGround && isGrounded())
        {
            anim.SetTrigger("Land");
        }

        // Saved at the end so the next step can detect take-off and landing.
        previousStateGround = isGrounded();
    }

    public void Jump()
    {
        if (isGrounded() || coyote)
        {
            if (canJump)
            {
                anim.SetTrigger("Jump");
                coyote = false;

                // A Force-mode push is applied over one physics step, so the impulse equals 1250
                // times the fixed timestep. The resulting jump height also depends on the body's
                // mass.
                rb.AddForce(Vector2.up * 1250, ForceMode2D.Force);

                StartCoroutine(JumpCooldown());
            }
        }
    }

    public void Liberate()
    {
        canGo = true;
    }

    public bool isGrounded()
    {
        LayerMask mask = LayerMask.GetMask("Ground");
        Debug.DrawRay(pew.position, Vector2.down, Color.red, 5f);

        // Only colliders on the "Ground" layer within 0.15 units below Pew count as ground. The
        // debug ray above is drawn one unit long.
        if (Physics2D.Raycast(pew.position, Vector2.down, 0.15f, mask))
            return true;
        else
            return false;
    }

    public Rigidbody2D GetRB2D()
    {
        return rb;
    }

    public void Die()
    {
        // The canGo guard means repeated spike contacts while already dead take only one life.
        if (canGo)
        {
            canGo = false;
            EasterRun_Manager.instance.LoseHealth();
        }
    }

    public void Respawn()
    {
        transform.position = startingPos;
        EasterRun_CameraFollow.instance.CanFollow(true);

        StartCoroutine(WaitToGo());
    }

    private IEnumerator WaitToGo()
    {
        yield return new WaitForSeconds(1);

        Liberate();
    }

    private IEnumerator CoyoteTime()
    {
        coyote = true;

        // Keeps coyote set for about half a second of 0.1 s waits, then clears running so another
        // window can start.
        for (float i = 0; i < 0.5f; i += 0.1f)
        {
            yield return new WaitForSeconds(0.1f);
        }

        coyote = false;
        running = null;
    }
    private IEnumerator JumpCooldown()
    {
        canJump = false;

        // Blocks jumping for about 0.3 s after each jump.
        for (float i = 0; i < 0.3f; i += 0.1f)
        {
            yield return new WaitForSeconds(0.1f);
        }

        canJump = true;
    }
}
