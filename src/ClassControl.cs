/*
 * Drives one lesson card in the menu. SetInformation fills the card from a ClassInfo and an index:
 * it removes the lock by user type, sets the texts with a fallback, takes colours from
 * MenuController and downloads the lesson's sprite images before running Menu_CreateItens. Update
 * scales and offsets the card by its distance from the "ImgDistance" object. enterClass starts the
 * entry animation through AnimeMenuSupport, which later calls ChangeScene to pass this lesson to
 * MenuController.EnterClass.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

public class ClassControl : MonoBehaviour
{
    public GlobalClasses.ClassInfo thisClasInfo;
    private int thisIndex;
    private Transform trDistance;
    private Transform group;
    public Transform maskTran;
    private Color colorThis;
    private Color colorThisDark;
    private Color colorThisContrast;
    public int waitFor;

    bool clicked = false, clickedClass = false;

    private void Awake()
    {
        //Get
        trDistance = GameObject.Find("ImgDistance").transform;
        group = transform.Find("Group");
    }

    private void Update()
    {
        if (clicked)
        {

        }else
        {

            // Example: distance 250 normalizes to 0.5, giving scale 0.75 and group y -90. Distance
            // 0 gives scale 1 and y 0. At 500 or more the card sits at scale 0.5 and y -180, which
            // matches the formula at its edge.
            float distance = Vector2.Distance(transform.position, trDistance.position);
            if (distance < 500)
            {
                distance = distance / 500;
                float scale = 0.5f + (0.5f - ((distance * 0.5f)));
                transform.localScale = new Vector2(scale, scale);

                scale = distance * 180 * -1;

                group.localPosition = new Vector2(0, scale);
            }
            else
            {
                transform.localScale = new Vector2(0.5f, 0.5f);
                group.localPosition = new Vector2(0, -180f);
            }
        }
    }

    public void ChangeScene()
    {
        MenuController.instance.EnterClass(thisClasInfo.infos[thisIndex]);
    }

    public void enterClass()
    {
        // Indexes past the end of infos (placeholder cards) ignore clicks.
        if (clickedClass) return;
        if (thisIndex >= thisClasInfo.infos.Count) return;
        // Disabled lessons only log; they do not start the animation.
        if (thisClasInfo.infos[thisIndex].disabled == 1)
            Debug.Log("A");
        else
        {
            AnimeMenuSupport thisAnime = GameObject.Find("ControlAnime").GetComponent<AnimeMenuSupport>();

            thisAnime.EnterClass(this, colorThis);
            // The dark and contrast colours go to StepsShow_Control statics; AnimeMenuSupport sets
            // the main colour.
            StepsShow_Control.colorDark = colorThisDark;
            StepsShow_Control.colorContrast = colorThisContrast;
        }
    }

    public void SetInformation(GlobalClasses.ClassInfo classInfo, int index)
    {
        transform.SetSiblingIndex(index);
        Text[] whichText = GetComponentsInChildren<Text>();
        // The "Cadeado" child is removed for admins on any existing lesson, for demo users only
        // when the lesson is enabled and demo == 1, and for others only when it is enabled and
        // demo != 1. Indexes past the list keep it.
        if (ReadingFile.instance.userType == ReadingFile.UserType.Admin)
        {
            if (index < classInfo.infos.Count)
                Destroy(transform.GetChild(0).Find("Cadeado").gameObject);
        }
        else if (ReadingFile.instance.userType == ReadingFile.UserType.Demo)
        {
            if (index < classInfo.infos.Count && classInfo.infos[index].disabled == 0 && classInfo.infos[index].demo == 1)
                Destroy(transform.GetChild(0).Find("Cadeado").gameObject);
        }
        else
        {
            if (index < classInfo.infos.Count && classInfo.infos[index].disabled == 0 && classInfo.infos[index].demo != 1)
                Destroy(transform.GetChild(0).Find("Cadeado").gameObject);
        }
        

        thisIndex = index;
        // An out-of-range index throws here and falls back to placeholder text; e.g. index 4 shows
        // "Lesson 5".
        try
        {
            whichText[0].text = classInfo.infos[index].name;
            whichText[1].text = classInfo.infos[index].description;
        }
        catch (System.Exception)
        {
            whichText[0].text = "Lesson " + (index+1);
            whichText[1].text = "This lesson is not available yet";
        }
        SetColor();

        // Must be set before DownloadImages runs, because it reads thisClasInfo for the image
        // URLs.
        thisClasInfo = classInfo;

        int qntdImages = 0;
        try
        {
            // An out-of-range index gives 0 images.
            qntdImages = classInfo.infos[thisIndex].sprites;
        }
        catch
        {
            qntdImages = 0;
        }
        StartCoroutine(DownloadImages(qntdImages));
    }

    private IEnumerator DownloadImages(int howmuch)
    {
        Menu_CreateItens create = GetComponentInChildren<Menu_CreateItens>();
        if (howmuch > 0)
        {
            // Cleared first, and downloads run one at a time, so sprite i comes from file
            // sprt_<id>_i.
            create.sprites.Clear();

            for (int ime = 0; ime < howmuch; ime++)
            {
                string url = "http://" + ReadingFile.iploc + "/images/sprt_" + thisClasInfo.infos[thisIndex].idclasses.ToString() + "_" + ime + ".png";
                using (WWW www = new WWW(url))
                {
                    yield return www;
                    create.sprites.Add(Sprite.Create(www.texture, new Rect(0.0f, 0.0f, www.texture.width, www.texture.height), new Vector2(0, 0)));
                }
            }
            yield return new WaitForEndOfFrame();
        }
        else
        {
        }
        // CreateItens runs even when there are no images to download.
        StartCoroutine(create.CreateItens());
    }

    private void SetColor()
    {
        Image gp = transform.Find("Group").GetComponent<Image>();
        Image mk = transform.Find("Group").transform.Find("Mask").GetComponent<Image>();
        Image bg = transform.Find("Group").transform.Find("Fundo").GetComponent<Image>();

        MenuController mc = MenuController.instance;

        // Each card asks MenuController for its colour group; the light and dark tones are kept
        // for enterClass.
        MenuController.ColorGroup thisColor = mc.GetColor();

        gp.color = thisColor.escura;
        bg.color = thisColor.escura;
        mk.color = thisColor.clara;

        colorThis = thisColor.clara;
        colorThisDark = thisColor.escura;
        colorThisContrast = thisColor.contrastColor;
    }

    public IEnumerator setPhoto(int index)
    {
        // Uses the second Image under "Thumb Mask", shows the loading sprite and replaces it with
        // the downloaded background image.
        Image img = transform.Find("Thumb Mask").GetComponentsInChildren<Image>()[1];

        img.sprite = MenuController.loadsprite;
        string url = "http://" + ReadingFile.iploc +"/images/back_"+thisClasInfo.infos[index].idclasses+".jpg";

        using (WWW www = new WWW(url))
        {
            yield return www;
            img.sprite = Sprite.Create(www.texture, new Rect(0.0f, 0.0f, www.texture.width, www.texture.height), new Vector2(0, 0));
        }
    }

    private bool IsVisible()
    {
        // The position is converted with ScreenToViewportPoint, and the card counts as visible
        // while x is within -1 to 1.
        Vector2 posInScreen = Camera.main.ScreenToViewportPoint(transform.position);
        if (posInScreen.x < -1f || posInScreen.x > 1f)
        {
            return false;
        }
        else return true;
    }
}
