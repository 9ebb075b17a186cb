/*
 * Runs a horizontal slide show. createImgsCoroutine tints the back and forward buttons, then
 * instantiates one slide per index into the strip, 0.3 real-time seconds apart. GoForward and
 * GoBack shift the strip by 400 units, the same spacing ImgSlideControl uses. MoveTo ignores new
 * requests while a move runs, then updates the current index and the button state. Reaching the
 * last slide unlocks progress in GeneralScript once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SlideController : MonoBehaviour
{
    public bool canMove = true;
    private RectTransform trGroup;
    public int teste;
    private int IndexWhichIs = 0;
    private int indexMax;
    private GameObject btnBack, btnForw;
    public bool canForw = true,
        canBack = false;
    private bool hasreleased = false;
    private string idSlide;
    private Animator thisAnime;

    private void Start()
    {
        thisAnime = GetComponent<Animator>();
    }
    public void CreateImgs(int many, int id)
    {
    }
    public IEnumerator createImgsCoroutine(int howMany, int idSlides, GeneralScript.GroupColors colors)
    {
        // The strip is the first grandchild; children 1 and 2 are the back and forward buttons.
        trGroup = transform.GetChild(0).GetChild(0).GetComponent<RectTransform>();


        btnBack = transform.GetChild(1).gameObject;
        Image img1clara = btnBack.GetComponent<Image>();
        img1clara.color = colors.clara;
        // GameObject.Find searches the whole scene, using the button's name as the root of the
        // "Effect" path.
        Image img1escura = GameObject.Find(btnBack.name + "/Effect").GetComponent<Image>();
        img1escura.color = colors.escura;

        btnForw = transform.GetChild(2).gameObject;
        Image img2clara = btnForw.GetComponent<Image>();
        img2clara.color = colors.clara;
        Image img2escura = GameObject.Find(btnForw.name + "/Effect").GetComponent<Image>();
        img2escura.color = colors.escura;

        idSlide = idSlides.ToString();
        // For howMany = 5 the last index is 4. For howMany = 1, index 0 is both first and last, so
        // CheckEnding unlocks progress at once.
        indexMax = howMany - 1;
        this.IndexWhichIs = 0;
        GameObject imgToCreate = Resources.Load<GameObject>("Class/Slides/ImgTeste");
        // Runs before any slide exists, so the buttons start in the state for the current index.
        CheckEnding();
        for (int i = 0; i < howMany; i++)
        {
            GameObject thisObj = Instantiate(imgToCreate, trGroup);
            thisObj.transform.localScale = new Vector2(1f, 1f);
            ImgSlideControl setPos = thisObj.GetComponent<ImgSlideControl>();
            setPos.SetImageNPosition(i, idSlide);
            yield return new WaitForSecondsRealtime(0.3f);
        }
    }
    public void GoForward()
    {
        Vector2 pos = trGroup.anchoredPosition;
        // The target lies one slide width (400 units) to the left of the current anchored
        // position.
        pos = new Vector2(pos.x - 400, 0);
        thisAnime.SetTrigger("forward");
        StartCoroutine(MoveTo(pos, 1));
    }
    public void GoBack()
    {
        Vector2 pos = trGroup.anchoredPosition;
        pos = new Vector2(pos.x + 400, 0);
        thisAnime.SetTrigger("back");
        StartCoroutine(MoveTo(pos, -1));
    }
    private IEnumerator MoveTo(Vector2 target, int add)
    {
        // While a move runs, further calls return at once, but the animator trigger in GoForward
        // or GoBack has already fired.
        if (canMove)
        {
            canMove = false;
            // Moves at most 20 units per fixed update, so a 400-unit shift takes 20 steps;
            // MoveTowards lands exactly on the target, which ends the loop.
            while (!(trGroup.localPosition.x == target.x))
            {
                trGroup.localPosition = Vector2.MoveTowards(trGroup.localPosition, target, 20f);
                yield return new WaitForFixedUpdate();
            }
            // add is +1 for forward and -1 for back.
            IndexWhichIs += add;
            canMove = true;
            CheckEnding();
        }
    }

    private void CheckEnding()
    {
        // The last-slide check comes first, so with a single slide the forward button hides, the
        // back button shows and progress unlocks.
        if (IndexWhichIs == indexMax)
        {
            btnForw.SetActive(false);
            btnBack.SetActive(true);
            canBack = true;
            canForw = false;
            ReleaseAdvance();
        }
        else if (IndexWhichIs == 0)
        {
            btnBack.SetActive(false);
            btnForw.SetActive(true);
            canForw = true;
            canBack = false;
        }
        else
        {
            btnForw.SetActive(true);
            btnBack.SetActive(true);
            canBack = true;
            canForw = true;
        }
    }

    private void ReleaseAdvance()
    {
        // hasreleased makes the unlock happen once per controller, even when the last slide is
        // reached again.
        if (!hasreleased)
        {
            GeneralScript gsc = GeneralScript.instance;
            gsc.LiberarAvanco(true);
            hasreleased = true;
        }
    }

}
