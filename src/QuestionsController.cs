/*
 * Builds and scores one multiple-choice question. create copies the four option texts, answer ids
 * and photo ids into parallel lists, converts the statement's HTML, and detects an embedded image
 * URL and a "~" fill-in blank. It then hands the statement to the child Enunciado and starts a
 * coroutine that instantiates text-only or picture options under the matching aligner, one per
 * fixed update. When an option reports back through Answer, the result goes to GeneralScript, or
 * to AnimeControl in animated mode. The static counters advance outside animated mode, a right or
 * wrong sound plays, and a correct fill-in answer is written into the blank.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class QuestionsController : MonoBehaviour
{
    /// <summary>
    /// Static counters shared by every controller; they only grow here, so they add up over all
    /// questions answered outside animated mode.
    /// </summary>
    public static int QAcertos = 0;
    public static int QTotal = 0;

    /// <summary>
    /// Parallel lists: element i of ops, answers and photos all describe option i + 1, which is
    /// what the 1-based rightQuestion is matched against.
    /// </summary>
    public class QuestionFix
    {
        public List<string> ops = new List<string>();
        public List<int> answers = new List<int>();
        public List<string> photos = new List<string>();
    }

    private bool teacher = false;
    public Transform allignerNoImg;
    public Transform allignerImg;
    public TypesClass.Questions question = new TypesClass.Questions();
    private QuestionFix betterArray = new QuestionFix();
    /// <summary>
    /// Assigned in Awake, so it refers to the most recently awakened controller.
    /// </summary>
    public static QuestionsController instancia;
    public bool Answered = false;
    public List<string> sentences;
    private bool completeSentence = false;
    private string rightAnswerStr;
    public string ipToImg;
    private int indexQuestion;
    public bool inAnime = false;

    void Awake()
    {
        instancia = this;
    }
    public void Answer(bool right, int answerID)
    {
        if (inAnime == false)
        {
            GeneralScript g = GeneralScript.instance;
            // indexQuestion is set in create, so create must run before any answer arrives.
            g.questions[indexQuestion].answeredRight = right;

            g.addanswerdb(answerID.ToString());

            g.LiberarAvanco(right);
            QAcertos += right ? 1 : 0;
            QTotal += 1;
        }
        else
        {
            AnimeControl animeControl = this.GetComponentInParent<AnimeControl>();
            animeControl.endQuestion(answerID);
        }

        // The sound and the blank filling run in both normal and animated mode.
        ReproduzirAudio(right);
        if (right && completeSentence == true)
        {
            Enunciado enunciado = GetComponentInChildren<Enunciado>();
            // For a statement split into "The sky is " and " today" with right answer "blue", this
            // writes "The sky is blue today". rightAnswerStr is only set by CreateOption, so
            // picture options leave it unset.
            enunciado.ChangeText(sentences[0] + rightAnswerStr + sentences[1]);

        }
    }
    public void ReproduzirAudio(bool Correto)
    {
        GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Questions/" + (Correto ? "res_correto" : "res_errado"));
        GetComponent<AudioSource>().Play();
    }
    public void create(GeneralScript.GroupColors colors, TypesClass.Questions thisquestion, int index, bool isAnime = false)
    {
        // The teacher flag is decided once from the user type and applies to every option this
        // call builds.
        teacher = ReadingFile.AllClassesUsers.Contains(ReadingFile.instance.userType);



        this.indexQuestion = index;
        //Looks for the question to create the object
        this.question = thisquestion;

        // The lists are never cleared, so each call to create appends four more entries.
        betterArray.ops.Add(question.op1);
        betterArray.ops.Add(question.op2);
        betterArray.ops.Add(question.op3);
        betterArray.ops.Add(question.op4);
        betterArray.answers.Add(question.answerid1);
        betterArray.answers.Add(question.answerid2);
        betterArray.answers.Add(question.answerid3);
        betterArray.answers.Add(question.answerid4);
        betterArray.photos.Add(question.photoId1);
        betterArray.photos.Add(question.photoId2);
        betterArray.photos.Add(question.photoId3);
        betterArray.photos.Add(question.photoId4);

        this.ipToImg = "";

        // HTML is converted before image detection, so the stored statement already holds
        // rich-text tags such as <b> and <i>.
        question.enunciado = RemoverTagsHtml(question.enunciado);

        Enunciado enunciado = GetComponentInChildren<Enunciado>();
        string tratedStr = GlobalClasses.ImgOnSentence(question.enunciado);
        //if has img
        if (tratedStr != question.enunciado)
        {
            // A changed string from GlobalClasses.ImgOnSentence is taken as the sign of an image
            // tag, and the URL is then read from the unmodified statement.
            ipToImg = TakeIpFromHTML(question.enunciado);
        }
        CheckSentence(tratedStr);

        // The blank shows as four underscores until a right answer fills it; only the first two
        // parts are used, so text after a second "~" is dropped.
        if (completeSentence)
        {
            tratedStr = sentences[0] + "____" + sentences[1];
        }
        // An empty ipToImg means the statement has no image; in both branches hasmedia chooses
        // between text-only and picture options.
        if (ipToImg == "")
        {
            enunciado.NoImage(tratedStr, colors.clara, teacher, isAnime);
            if (question.hasmedia == false)
            {
                StartCoroutine(createNoImg(colors.clara, isAnime, false));
            }
            else
            {
                StartCoroutine(CreateWithImg(colors.clara, isAnime));
            }
        }
        else
        {
            // With a statement image, animated mode uses the light colour and normal mode the dark
            // one, while the options use the light colour in both.
            if (isAnime)
            {
                enunciado.WithImage(tratedStr, colors.clara, this.ipToImg, teacher);
            }
            else
            {
                enunciado.WithImage(tratedStr, colors.escura, this.ipToImg, teacher);
            }       
            if (question.hasmedia == false)
            {
                // Passing true shrinks each text option to 300x50 so it fits beside the statement
                // image.
                StartCoroutine(createNoImg(colors.clara, isAnime, true));
            }
            else
            {
                StartCoroutine(CreateWithImg(colors.clara, isAnime));
            }
        }


    }

    private void CheckSentence(string enunciado)
    {
        // A "~" marks a fill-in blank, and the statement is split at every "~".
        if (enunciado.Contains("~"))
        {
            Debug.Log("Enunciado has ~");
            completeSentence = true;
            List<string> partsList = new List<string>();
            partsList.AddRange(enunciado.Split('~'));
            sentences = partsList;

            Debug.Log(partsList);
        }
    }
    private string ImgOnSentence(string sent)
    {
        int findText = sent.IndexOf("src=");
        int findImg = sent.IndexOf("<img");

        if (findText != -1)
        {
            ipToImg = TakeIpFromHTML(sent);

            int end = sent.IndexOf("\" />") + 4;
            string strToReturn = sent;
            strToReturn = strToReturn.Remove(findImg, end - findImg);

            int findLess = sent.IndexOf("<img ");
            int end2 = sent.IndexOf("\" />") + 4;

            try
            {
                strToReturn = sent.Remove(findLess, end2 - findLess);
                strToReturn = RemoverTagsHtml(strToReturn);
            }
            catch (System.Exception) { }

            return strToReturn;
        }


        return sent;
    }
    private string RemoverTagsHtml(string Texto)
    {
        // Plain string replacements: paragraph tags are removed, <br /> becomes a newline, &gt;
        // and &lt; are decoded, and strong/em become the <b>/<i> rich-text tags.
        Texto = Texto.Replace("<p>", "");
        Texto = Texto.Replace("</p>", "");
        Texto = Texto.Replace("<br />", "\n");
        Texto = Texto.Replace("&gt;", ">");
        Texto = Texto.Replace("&lt;", "<");
        Texto = Texto.Replace("<strong>", "<b>");
        Texto = Texto.Replace("</strong>", "</b>");
        Texto = Texto.Replace("<em>", "<i>");
        Texto = Texto.Replace("</em>", "</i>");
        return Texto;
    }

    private string TakeIpFromHTML(string textImg)
    {
        int findsrc = textImg.IndexOf("http");
        if (findsrc != -1)
        {
            string str = textImg;
            str = str.Remove(0, findsrc);
            findsrc = str.IndexOf("\"");
            str = str.Remove(findsrc);
            return str;
        }
        else
        {
            return "";
        }
    }
    private System.Collections.IEnumerator createNoImg(Color color, bool isAnime, bool rectWithImage)
    {
        GameObject prefab;
        if (isAnime)
        {
            prefab = Resources.Load<GameObject>("Questions/OptionNoImgAnime");
        }
        else
        {
            prefab = Resources.Load<GameObject>("Questions/OptionNoImg");
        }



        // One fixed update passes before the first option, and another after each one.
        yield return new WaitForFixedUpdate();


        for (int i = 0; i < this.betterArray.ops.Count; i++)
        {
            int correctTest = i + 1;
            CreateOption(prefab, this.allignerNoImg, correctTest, color, betterArray.ops[i], betterArray.answers[i], rectWithImage);
            yield return new WaitForFixedUpdate();
        }
    }



    public void CreateOption(GameObject prefab, Transform alligner, int nbr, Color color, string opstr, int id, bool imgOnsentence)
    {
        // An empty or null option text creates no button, so a question with fewer than four
        // options shows only the filled ones.
        if (opstr != "" && opstr != null)
        {
            GameObject obj1 = Instantiate(prefab, alligner);
            obj1.transform.localScale = new Vector2(0.75f, 0.75f);
            QuestOptionControl option = obj1.GetComponent<QuestOptionControl>();
            option.SetInfoNoImage(opstr, id);
            option.SetColor(color, teacher);
            //Verify if its the right answer
            if (question.rightQuestion == nbr)
            {
                // nbr is the 1-based option number, so option i of the lists matches when
                // rightQuestion equals i + 1.
                option.SetRightQuestion(teacher);
                rightAnswerStr = opstr;
            }
            if(imgOnsentence)
            {
                RectTransform opRT = obj1.GetComponent<RectTransform>();
                opRT.sizeDelta = new Vector2(300f, 50f);
            }
        }

    }
    private System.Collections.IEnumerator CreateWithImg(Color color, bool isAnime)
    {
        GameObject prefab;
        if (isAnime == false)
        {
            prefab = Resources.Load<GameObject>("Questions/OptionImg");
        }
        else
        {
            prefab = Resources.Load<GameObject>("Questions/Anime/OptionImgAnime");
        }


        //Lets set the first timer
        yield return new WaitForFixedUpdate();

        for (int i = 0; i < this.betterArray.ops.Count; i++)
        {
            if (betterArray.ops[i] != "" && betterArray.ops[i] != null)
            {
                GameObject obj1 = Instantiate(prefab, this.allignerImg);
                if (isAnime == false)
                {
                    obj1.transform.localScale = new Vector2(0.5f, 0.5f);
                }
                else
                {
                    obj1.transform.localScale = new Vector2(0.75f, 0.75f);
                }
                QuestOptionControl thisOption = obj1.GetComponent<QuestOptionControl>();

                // Only photoId1 is checked. When it is set, every option gets its own photo id,
                // which SetInfoImage also turns into that option's answer id.
                if (question.photoId1 != null)
                {
                    thisOption.SetInfoImage(betterArray.ops[i], betterArray.photos[i]);
                }
                else
                {
                    thisOption.SetInfoNoImage(betterArray.ops[i], betterArray.answers[i]);
                }
                thisOption.SetColor(color, teacher);

                //Verify if its the right answer
                int correctTest = i + 1;
                Debug.Log("This answer has the index of " + correctTest + " and the correct answer is " + question.rightQuestion);
                // For the third option, correctTest is 3, so it is marked right only when
                // rightQuestion is 3.
                if (question.rightQuestion == correctTest)
                {
                    thisOption.SetRightQuestion(teacher);
                }
            }
            yield return new WaitForFixedUpdate();
        }
        yield return new WaitForFixedUpdate();
    }

    /// <summary>
    /// Uses the third Image found under this object, counting the object itself, as the background;
    /// it shows the loading sprite until images/back_&lt;id&gt;.jpg arrives.
    /// </summary>
    public IEnumerator downloadImage(string id)
    {
        //Sets the background to "carregando"
        Image image = GetComponentsInChildren<Image>()[2];
        image.sprite = MenuController.loadsprite;
        string url = "http://" + ReadingFile.iploc + "/images/back_" + id + ".jpg";


        //Begins the download
        using (WWW www = new WWW(url))
        {
            yield return www;
            image.sprite = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height), new Vector2(0, 0));
        }
    }
    }
