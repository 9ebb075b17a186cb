/*
 * A sliceable object. On Start it finds the three stage labels and the score label, then launches
 * upward with an impulse. When a collider tagged Blade enters it, CheckedR adds a point if the
 * object's name equals the label for the current ControllerSpwanStage.stage. It then spawns a
 * sliced copy turned toward the cursor and destroys itself. score is static and shared by every
 * instance; ControllerSpwanStage reads it to advance stages. End shows the win or game-over panel
 * animation.
 */
using UnityEngine;
using UnityEngine.UI;


public class Fruit : MonoBehaviour
{
    public GameObject SlicedFruit;

    /// <summary>
    /// A single counter for all instances, which ControllerSpwanStage resets to zero on Start.
    /// </summary>
    public static int score;
    public Text txtScore;

    private Rigidbody2D rig;
    public float force = 10;

    public static Fruit instance;
    public bool Ended = false;

    public Text text1;
    public Text text2;
    public Text text3;

    void Start()
    {
        text1 = GameObject.Find("Text").GetComponent<Text>();
        text2 = GameObject.Find("TextStage2").GetComponent<Text>();
        text3 = GameObject.Find("TextStage3").GetComponent<Text>();
        rig = GetComponent<Rigidbody2D>();

        // The impulse follows transform.up, so the launch direction comes from the rotation of the
        // spawn point.
        rig.AddForce(transform.up * force, ForceMode2D.Impulse);
        txtScore = GameObject.Find("score").GetComponent<Text>();
    }

    void Update()
    {
        // Every live instance writes the same shared score to the same label each frame.
        txtScore.text = score.ToString();
    }

    public void End(bool Won)
    {
        // Ended belongs to each instance, so the guard only stops repeat calls on the same object.
        if(Ended == false)
        {
            if (Won == true)
            {
                Animator anim = GameObject.Find("YouWinPanel").GetComponent<Animator>();
                anim.SetBool("done", true);
            }
            else
            {
                Animator anim = GameObject.Find("GameOverPanel").GetComponent<Animator>();
                anim.SetBool("done", true);
            }
            Ended = true;
        }
    }
    private void OnTriggerEnter2D(Collider2D coll)
    {
        if(coll.tag == "Blade")
        {
            Debug.Log("a");
            Vector2 direction = (coll.transform.position - transform.position).normalized;

            Quaternion rotation = Quaternion.LookRotation(direction);

            CheckedR();

            GameObject slicedFruit = Instantiate(SlicedFruit);
            slicedFruit.transform.position = transform.position;

            Vector3 mousepos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            Vector3 dir = mousepos - slicedFruit.transform.position;

            // Angle from the sliced piece to the cursor, in degrees. For example, a cursor
            // straight above gives 90, and the -90 turn below brings it to 0, so the piece's up
            // axis points at the cursor.
            float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;

            slicedFruit.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);

            slicedFruit.transform.Rotate(new Vector3(0, 0, -90));

            Destroy(slicedFruit, 3f);

            // The object is removed after any blade hit, whether or not it scored.
            Destroy(gameObject);
        }
    }

    public void pontuacao(int qtdPontos)
    {
        score += qtdPontos;
        txtScore.text = score.ToString();
    }

    void CheckedR()
    {
        // The comparison uses the exact text of the current stage's label. A mismatch only logs,
        // and a stage outside 0 to 2 scores nothing.
        if (ControllerSpwanStage.stage == 0)
        {
            if (gameObject.name == text1.GetComponent<Text>().text)
            {
                Debug.Log("Certo");
                pontuacao(1);
            }
            else
            {
                Debug.Log("Errado");
            }
        }
        if (ControllerSpwanStage.stage == 1)
        {
            if (gameObject.name == text2.GetComponent<Text>().text)
            {
                Debug.Log("Certo");
                pontuacao(1);
            }
            else
            {
                Debug.Log("Errado");
            }
        }
        if (ControllerSpwanStage.stage == 2)
        {
            if (gameObject.name == text3.GetComponent<Text>().text)
            {
                Debug.Log("Certo");
                pontuacao(1);
            }
            else
            {
                Debug.Log("Errado");
            }
        }
    }
}
