/*
 * Drives one answer button: it shows the option text, an optional picture and a colour, and
 * records whether it is the correct choice. When pressed, it reports to the QuestionsController
 * found among its parents, but only while that controller's Answered flag is false, so the first
 * answer for a question wins. Students then see a green or red border. Teacher view skips the
 * border and answers the correct option by itself one fixed update after marking it.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuestOptionControl : MonoBehaviour
{
    private GameObject border;
    private bool isRight = false;
    public int answersID;

    // Start is called before the first frame update
    private void Start()
    {
        // Needs at least two children; child 1 is the border frame, hidden until an answer is
        // given.
        this.border = transform.GetChild(1).gameObject;
        border.SetActive(false);
    }
    public void SetRightQuestion(bool teacher)
    {
        isRight = true;
        if (teacher)
        {
            Text myTxt = GetComponentInChildren<Text>();
            // Teacher view shows the correct option's text in green and answers on its own instead
            // of waiting for a press.
            myTxt.color = new Color(0f, 0.75f, 0f);
            StartCoroutine(AnswerWait());
        }
    }
    private System.Collections.IEnumerator AnswerWait()
    {
        yield return new WaitForFixedUpdate();
        Answer(true);
    }
    public void SetInfoNoImage(string question, int answerid)
    {
        Text myText = GetComponentInChildren<Text>();
        myText.text = question;
        answersID = answerid;
    }
    public void SetColor(Color color, bool teacher)
    {
        if (teacher)
        {
            Image btn = GetComponent<Image>();
            btn.color = new Color(0f, 0f, 0f, 0f);
            Text myTxt = GetComponentInChildren<Text>();
            myTxt.color = new Color(0f, 0f, 0f, 1f);
            Button button = GetComponent<Button>();
            button.interactable = false;
            
        } else
        {
            Image btn = GetComponent<Image>();
            btn.color = color;
        }   
    }
    public void SetInfoImage(string question, string idPhoto)
    {
        Text myText = GetComponentInChildren<Text>();
        myText.text = question;
        Debug.LogWarning(idPhoto);
        // The photo id also becomes the answer id, so it has to parse as an integer or ToInt32
        // throws here.
        answersID = System.Convert.ToInt32(idPhoto);
        try
        {
            StartCoroutine(WaitAndDownloadImage(idPhoto));
        }
        catch (System.Exception ex)
        {
            Debug.LogError(ex.Message);
        }
    }

    private System.Collections.IEnumerator WaitAndDownloadImage(string id)
    {
        // Waits one real-time second before the answer picture is downloaded.
        yield return new WaitForSecondsRealtime(1f);
        yield return StartCoroutine(DownloadImage(id));
    }

    private System.Collections.IEnumerator DownloadImage(string id)
    {
        string url = "http://" + ReadingFile.iploc + "/images/ans_" + id + ".jpg";
        Debug.Log(url);
        // GetComponentsInChildren includes this object's own Image, so index 1 is taken as the
        // picture slot.
        Image image = GetComponentsInChildren<Image>()[1];
        using (WWW www = new WWW(url))
        {
            yield return www;
            image.sprite = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height), new Vector2(0, 0));
        }
    }
    public void AnswerBtnVoid()
    {
        // A press from any user type outside StudentUsers counts as a teacher press, which leaves
        // the coloured border hidden.
        Answer(!ReadingFile.StudentUsers.Contains(ReadingFile.instance.userType));
    }
    private void Answer(bool teacher = false)
    {
        QuestionsController questionsController = this.GetComponentInParent<QuestionsController>();
        // Answered is shared by every option under the same controller, so only the first press is
        // passed on and shown.
        if (questionsController.Answered == false)
        {
            questionsController.Answer(isRight, answersID);
            if (!teacher)
            {
                border.SetActive(true);
                if (isRight)
                {
                    border.GetComponent<Image>().color = Color.green;
                }
                else
                {
                    border.GetComponent<Image>().color = Color.red;
                }
            }
            questionsController.Answered = true;
        }
    }
    public void ReproduzirAudio(bool Correto)
    {
        GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Questions/" + (Correto ? "res_correto" : "res_errado"));
        GetComponent<AudioSource>().Play();
    }
}
