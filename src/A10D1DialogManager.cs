/*
 * Runs a scripted dialog as a growing list of speech entries, one for each element of dialogs,
 * with currentIndex marking the current line. FitNewText spawns an entry. SlowlyFit then grows the
 * scroll content, plays the line's audio and waits for it. After that it either hands the line's
 * question to A10D1QuestionManager or calls GoToNextDialog itself, and after the last line
 * GameControl.FinishGame is called. When characters are defined, two portraits and names show the
 * left and right speakers, previousChar records which character index each side shows, and an
 * Animator trigger fires when a line's speaker differs from the one on its side.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class A10D1DialogManager : MonoBehaviour
{
    /// <summary>
    /// Two slots: index 0 holds the character index shown on the left and index 1 the one on the
    /// right. Awake adds both slots before SetupText writes them.
    /// </summary>
    public List<int> previousChar = new List<int>();
    public static A10D1DialogManager instance;

    public List<A10D1DialogClass> dialogs = new List<A10D1DialogClass>();
    public List<A10D1CharacterClass> chars = new List<A10D1CharacterClass>();
    public GameObject nextButton, speakPrefab;
    public RectTransform contentTransform;
    public A10D1AudioSystem thisAS;
    public Text leftTxt, rightTxt;
    public Image leftImg, rightImg;

    public int currentIndex = 0;

    private Animator anim;
    private A10DSpeakBehaviour recentSpeak;
    private void Awake()
    {
        instance = this;
        anim = GetComponent<Animator>();
        nextButton.SetActive(false);
        previousChar.Add(0);
        previousChar.Add(0);
        // Setup runs only when characters exist, and SetupText and SetupImages read chars[0] and
        // chars[1], so a non-empty list needs at least two entries.
        if (chars.Count > 0)
        {
            SetupText();
            SetupImages();
        }
        // The first line is shown at once, so dialogs must not be empty.
        FitNewText();
    }

    public void DeactivateNext()
    {
        nextButton.SetActive(false);
    }


    public void ActivateNext()
    {
        nextButton.SetActive(true);
    }

    /// <summary>
    /// Advances one line or finishes the game. With characters, a non-announcer line whose charId
    /// differs from the index recorded for its side fires ChangeLeft or ChangeRight. Example:
    /// previousChar is [0,1] and the next line has leftTalking true and charId 1; slot 0 holds 0,
    /// which differs, so ChangeLeft fires. The portraits and previousChar change only through
    /// AnimateCharChange and UpdateRightImg.
    /// </summary>
    public void GoToNextDialog()
    {
        if (chars.Count == 0)
        {
            if (currentIndex < dialogs.Count - 1)
            {
                currentIndex++;
                FitNewText();
            }
            else
            {
                GameControl.instance.FinishGame();
            }
        }
        else
        {
            if (currentIndex < dialogs.Count - 1)
            {
                currentIndex++;

                if (!dialogs[currentIndex].isAnnouncer)
                {
                    if (previousChar[(dialogs[currentIndex].leftTalking ? 0 : 1)] != dialogs[currentIndex].charId)
                    {
                        anim.SetTrigger((dialogs[currentIndex].leftTalking ? "ChangeLeft" : "ChangeRight"));
                    }
                }
                FitNewText();
            }
            else
            {
                GameControl.instance.FinishGame();
            }
        }


    }

    /// <summary>
    /// The new entry is kept in recentSpeak so the question manager can later rewrite its text with
    /// the filled-in answer.
    /// </summary>
    public void FitNewText()
    {
        DeactivateNext();
        GameObject g = Instantiate(speakPrefab, contentTransform.transform, false);
        A10DSpeakBehaviour a = g.GetComponent<A10DSpeakBehaviour>();
        A10D1DialogClass currentClass = dialogs[currentIndex];
        a.Setup(currentClass.dialogSubtitle, currentClass.leftTalking, currentClass.dialogAudio, currentClass.isAnnouncer);
        recentSpeak = a;
        StartCoroutine(SlowlyFit(currentClass));
    }

    /// <summary>
    /// Puts chars[0] on the side its orgLeft flag picks and chars[1] on the other side, then
    /// records those indices in previousChar.
    /// </summary>
    public void SetupText()
    {
        if (chars[0].orgLeft)
        {
            leftTxt.text = chars[0].charName;
            rightTxt.text = chars[1].charName;
            previousChar[0] = 0;
            previousChar[1] = 1;
        }
        else
        {
            leftTxt.text = chars[1].charName;
            rightTxt.text = chars[0].charName;
            previousChar[0] = 1;
            previousChar[1] = 0;
        }
    }

    /// <summary>
    /// Uses the same side choice as SetupText, applied to the portrait sprites.
    /// </summary>
    public void SetupImages()
    {
        if (chars[0].orgLeft)
        {
            leftImg.sprite = chars[0].charImg;
            rightImg.sprite = chars[1].charImg;
        }
        else
        {
            leftImg.sprite = chars[1].charImg;
            rightImg.sprite = chars[0].charImg;
        }
    }

      /// <summary>
      /// Despite the Right in their names, each helper acts on whichever side the current line's
      /// leftTalking selects. They run in order: flip, then name, then sprite and previousChar.
      /// </summary>
      public void AnimateCharChange()
    {
        FlipRightImg();
        UpdateRightText();
        UpdateRightImg();
    }

    public void UpdateRightImg()
    {
        if (dialogs[currentIndex].leftTalking)
        {
            leftImg.sprite = chars[dialogs[currentIndex].charId].charImg;
            previousChar[0] = dialogs[currentIndex].charId;
        }
        else
        {
            rightImg.sprite = chars[dialogs[currentIndex].charId].charImg;
            previousChar[1] = dialogs[currentIndex].charId;
        }
    }

    /// <summary>
    /// A portrait is mirrored (x scale -1) when its character appears on the side opposite its
    /// orgLeft flag, and set back to scale 1 otherwise.
    /// </summary>
    public void FlipRightImg()
    {
        if (dialogs[currentIndex].leftTalking)
        {
            if (!chars[dialogs[currentIndex].charId].orgLeft)
            {
                leftImg.transform.localScale = new Vector3(-1, 1, 1);
            }
            else
            {
                leftImg.transform.localScale = new Vector3(1, 1, 1);
            }
        }
        else
        {
            if (chars[dialogs[currentIndex].charId].orgLeft)
            {
                rightImg.transform.localScale = new Vector3(-1, 1, 1);
            }
            else
            {
                rightImg.transform.localScale = new Vector3(1, 1, 1);
            }
        }
    }

    public void UpdateRightText()
    {
        if (dialogs[currentIndex].leftTalking)
        {
            leftTxt.text = chars[dialogs[currentIndex].charId].charName;
        }
        else
        {
            rightTxt.text = chars[dialogs[currentIndex].charId].charName;
        }
    }

    /// <summary>
    /// Returns true exactly when the speaker is on the side opposite its orgLeft flag, the same
    /// condition FlipRightImg uses to mirror.
    /// </summary>
    public bool ShouldFlipCharacter()
    {
        if (chars[dialogs[currentIndex].charId].orgLeft)
        {
            if (dialogs[currentIndex].leftTalking)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        else
        {
            if (dialogs[currentIndex].leftTalking)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
    IEnumerator SlowlyFit(A10D1DialogClass rD)
    {

        Vector2 currentSize = contentTransform.sizeDelta;
        Vector2 nextSize = currentSize;
        // This is integer division, so the factor counts whole blocks of 46 characters. A
        // 120-character line gives 2, so 25*2 = 50 and the height grows by 150. A line of exactly
        // 46 gives a factor of 1 but takes the else branch and adds only 100.
        float transformMultiplier = rD.dialogSubtitle.Length / 46;
        float extraN = 25 * transformMultiplier;
        if (rD.dialogSubtitle.Length > 46)
        {
            nextSize.y += 100+extraN;
        }
        else
        {
            nextSize.y += 100;
        }
        // Fifty steps of 0.02, one per frame end, blend the height. Because i stays below 1, the
        // assignment after the loop snaps to the exact target.
        for (float i = 0; i < 1; i = i + 0.02f)
        {
            yield return new WaitForEndOfFrame();
            contentTransform.sizeDelta = Vector2.Lerp(currentSize, nextSize, i);
        }
        contentTransform.sizeDelta = nextSize;
        // Waits 110% of the clip's length in real time before moving on, so every line needs a
        // dialogAudio.
        thisAS.PlayThisClip(rD.dialogAudio);
        yield return new WaitForSecondsRealtime(rD.dialogAudio.length * 1.1f);
        DecideWhatToDo();
    }

    /// <summary>
    /// A question with at least one answer pauses the dialog until A10D1QuestionManager advances
    /// it; otherwise the next line follows on its own.
    /// </summary>
    void DecideWhatToDo()
    {
        if (dialogs[currentIndex].question.answers.Count > 0)
        {
            A10D1QuestionManager.instance.SetupQuestion(dialogs[currentIndex].question, recentSpeak);
        }
        else
        {
            GoToNextDialog();
        }
    }
}
