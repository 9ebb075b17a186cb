/*
 * Launches a sliced fruit piece on spawn with two impulses along its own axes, upward by force and
 * sideways by forceX. With the defaults 10 and -3, it flies up and to its left.
 */
using UnityEngine;
using UnityEngine.UI;

public class FrutasCortadasMakeSalad : MonoBehaviour
{
    private Rigidbody2D rig;
    public float force = 10;
    public float forceX = -3;

    public static int score;
    public Text txtScore;
    void Start()
    {
        rig = GetComponent<Rigidbody2D>();
        rig.AddForce(transform.up * force, ForceMode2D.Impulse);
        rig.AddForce(transform.right * forceX, ForceMode2D.Impulse);
    }
    void Update()
    {
        
    }
}
