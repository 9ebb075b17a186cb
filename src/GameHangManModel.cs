/*
 * Runs a hangman quiz over a list of questions, each with an image, an answer word, an optional
 * subtitle and a level of decoy letters. For the current question it builds one GameHangManRight
 * slot per letter and one matching letter button. It pads the pool with random decoys, shuffles
 * the correct buttons in, and loads the question image once the resource finder has it. Guesses
 * come back through ChooseLetter. When every slot is filled, a short win animation advances
 * actualQuestion, and after the last question the game is reported finished.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class GameHangManModel : MonoBehaviour
{
    [System.Serializable]
    public class Question
    {
        public string imgShow;
        public string wordCorrect;
        public string subtitle;

        public enum myEnum{ Poucas, Media, Preencher };
        public myEnum letrasSobressalentes = myEnum.Preencher;
    };

    public List<Question> questoes;

    List<GameHangManRight> listRight = new List<GameHangManRight>();

    public Color cameraColor;

    int actualQuestion;
    public Transform allignRight, allignQuest;
    public GameObject modelRight, modelLetter;

    void Awake()
	{
        GameObject.Find("CameraHangMan").GetComponent<Camera>().backgroundColor = cameraColor;

        List<GamesResourcesFinder.ArchiveDownload> listToDown = new List<GamesResourcesFinder.ArchiveDownload>();
        foreach (Question dados in questoes)
        {
            GamesResourcesFinder.ArchiveDownload download = new GamesResourcesFinder.ArchiveDownload();
            download.resource = dados.imgShow;
            download.isImg = true;
            listToDown.Add(download);
        }
        // Queues every question's image up front, so later questions can already be loaded when
        // they come up.
        GetComponent<GamesResourcesFinder>().AddObjNDownload(listToDown);

        SetQuestion();
        GameControl.instance.StartedGame();
    }

    public void SetQuestion()
    {
        StartCoroutine(SetQuestionCor());
    }

    public void CreateSeparator(int siblingIndex)
    {
        GameObject objCreate = Instantiate(new GameObject(), this.allignQuest);
        RectTransform rect = objCreate.AddComponent<RectTransform>();
        rect.sizeDelta = new Vector2(75, 75);
        objCreate.transform.SetSiblingIndex(siblingIndex);
    }

    IEnumerator SetQuestionCor()
    {
        int skipFrame = 0;
        // Runs alongside the rebuild and polls until the image exists.
        StartCoroutine(WaitForSprite());
        // Old slots and buttons are destroyed in batches, yielding a frame after every ten Destroy
        // calls.
        while (allignRight.childCount > 0)
        {
            Destroy(allignRight.GetChild(0).gameObject);
            if (++skipFrame >= 10)
            {
                yield return new WaitForEndOfFrame();
                skipFrame = 0;
            }
        }

        while (allignQuest.childCount > 0)
        {
            Destroy(allignQuest.GetChild(0).gameObject);
            if (++skipFrame >= 10)
            {
                yield return new WaitForEndOfFrame();
                skipFrame = 0;
            }
        }

        listRight.Clear();
        if (questoes[actualQuestion].subtitle != null && questoes[actualQuestion].subtitle != "")
        {
            GameObject.Find("SubtitleText").GetComponent<Text>().text = questoes[actualQuestion].subtitle;
        }
        List<char> charactersRight = new List<char>();

        charactersRight.AddRange(questoes[actualQuestion].wordCorrect.ToCharArray());

        List<Transform> objsRight = new List<Transform>();

        List<char> alphabet = new List<char> { 'a','b','c','d','e','f','g','h','i','j','k','i','l','m','n','o','p','q','r','s','t','u','v','w','x','y','z' };

        foreach (char character in charactersRight)
        {
            // Spaces and other separator characters get a blank 75x75 gap in the answer row and no
            // letter button.
            if (char.IsSeparator(character))
            {
                GameObject objCreate = Instantiate(new GameObject(), this.allignRight);
                RectTransform rect = objCreate.AddComponent<RectTransform>();
                rect.sizeDelta = new Vector2(75, 75);
            }
            else
            {
                GameHangManRight tempObj = Instantiate(modelRight, allignRight).GetComponent<GameHangManRight>();
                listRight.Add(tempObj);
                listRight[listRight.Count - 1].SetStart(character);
                // Each occurrence of a letter gets its own button. ChooseLetter fills one slot per
                // press, so a word with two A's needs two A presses.
                GameObject objLetter = Instantiate(modelLetter, allignQuest);
                objLetter.GetComponent<GameHangManLetter>().SetLetter(character);
                objsRight.Add(objLetter.transform);
            }
            if (++skipFrame >= 10)
            {
                yield return new WaitForEndOfFrame();
                skipFrame = 0;
            }
        }

        int valueLetters = 24;
        // Every enum value is handled, so the 24 above is always replaced. For example, a 4-letter
        // word with Poucas gets 4 correct buttons plus 8 decoys, making 12. Words longer than the
        // target get no decoys.
        switch (questoes[actualQuestion].letrasSobressalentes)
        {
            case Question.myEnum.Poucas:
                valueLetters = 12;
                break;
            case Question.myEnum.Media:
                valueLetters = 20;
                break;
            case Question.myEnum.Preencher:
                valueLetters = 28;
                break;
        }

        while (allignQuest.childCount < valueLetters)
        {
            GameObject obj2 = Instantiate(modelLetter, allignQuest);
            obj2.GetComponent<GameHangManLetter>().SetLetter(alphabet[UnityEngine.Random.Range(0, alphabet.Count)]);
        }

        foreach (Transform obj in objsRight)
        {
            // Moves each correct button to a random position among the first 20, mixing it in with
            // the decoys.
            obj.SetSiblingIndex(UnityEngine.Random.Range(0, 20));
        }
    }

    IEnumerator WaitForSprite()
    {
        // Remembers which question asked for the image, so a late image is never shown for a newer
        // question.
        int thisIndex = actualQuestion;
        GamesResourcesFinder finder = GetComponent<GamesResourcesFinder>();
        Sprite thisSpr = null;
        while (thisSpr == null)
        {
            if (actualQuestion != thisIndex)
            {
                yield break;
            }
            thisSpr = finder.AskForImage(questoes[actualQuestion].imgShow);
            yield return new WaitForEndOfFrame();
        }
        if (actualQuestion != thisIndex)
        {
            yield break;
        }
        GameObject.Find("ImgShow").GetComponent<Image>().sprite = thisSpr;
    }

    public bool ChooseLetter(char charToComplete)
    {
        foreach (GameHangManRight obj in listRight)
        {
            // Only the first unfilled slot that matches accepts the letter. A true result tells
            // the button to remove itself.
            if (obj.CheckChar(charToComplete))
            {
                CheckIfWin();
                return true;
            }
        }
        return false;
    }

    public void CheckIfWin()
    {
        bool win = true;
        foreach (GameHangManRight obj in listRight)
        {
            if (!obj.isRight)
            {
                win = false;
            }
        }

        if (win)
        {
            StartCoroutine(WinAnime());
        }
    }

    public void Won()
    {
        // Advancing past the last question ends the game instead of building another one.
        actualQuestion++;
        if (actualQuestion == questoes.Count)
        {
            GameControl.instance.FinishGame(false);
        }
        else
        {
            SetQuestion();
        }
    }

    IEnumerator WinAnime()
    {
        List<string> messagesWinner = new List<string> {"You rock!", "You nailed it", "You did great", "That was awesome", ";)", "Just Perfect", "You're the best", "Marvelous", "You're a Pro!", "Genius", "Could it BE more perfect?" };

        GameObject.Find("TxtInfo").GetComponent<Text>().text = messagesWinner[UnityEngine.Random.Range(0, messagesWinner.Count)];

        GameObject.Find("Canvas - HangMan").GetComponent<Animator>().SetTrigger("won");
        yield return new  WaitForEndOfFrame();
        // Realtime wait, so the one-second pause ignores Time.timeScale.
        yield return new WaitForSecondsRealtime(1f);
        Won();
    }
}
