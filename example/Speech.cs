// What the speech steps' prefabs would hold, built in code: Zoe's face for a conversation or ChatTime
// (Class/FaceMitsuku), the two characters' dialogue (Class/CharactersConversation), the listen-and-repeat
// canvas (Class/DialogStep/CanvasDialog), and the class scene's microphone picker.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// Builds in code the prefabs the speech steps load, registering each builder under the resource
/// path the class flow asks for. Face, Dialogue and ListenRepeat assemble each step's objects and
/// wire by hand the fields their scripts read, in place of an inspector. Mics is not a prefab path:
/// Scenes.Class calls it to put the microphone list on the leave canvas. It also gives
/// GeneralScript the two sprites and the entry prefab it uses for each microphone.
/// </summary>
public static class SpeechSteps
{
    public static void Register()
    {
        EngineHost.Prefab("Class/FaceMitsuku", Face);
        EngineHost.Prefab("Class/CharactersConversation", Dialogue);
        EngineHost.Prefab("Class/DialogStep/CanvasDialog", ListenRepeat);
    }

    // Zoe's face; the microphone button has a collider, so that OnMouseDown/Up reach Click.
    static GameObject Face()
    {
        GameObject face = Scenes.Obj("FaceMitsuku", null, typeof(Animator), typeof(Conversation), typeof(WriteFile));
        Conversation conversation = face.GetComponent<Conversation>();
        // exercisePhrase starts as an empty list rather than null.
        conversation.exercisePhrase = new List<string>();
        Transform rosto = Scenes.Obj("Rosto", face.transform).transform;
        Transform eye = Scenes.Obj("Left_Eye", rosto, typeof(Image)).transform;
        Scenes.Obj("Bochecha_Right", Scenes.Obj("Right_Eye", eye, typeof(Image)).transform, typeof(Image));
        Scenes.Obj("Bochecha", eye, typeof(Image));
        Transform mouth = Scenes.Obj("Mouth", rosto).transform;
        Scenes.Obj("FeatRight", mouth, typeof(Image));
        Scenes.Obj("FeatLeft", mouth, typeof(Image));
        Scenes.Obj("Eyeglass", face.transform, typeof(Image));
        Scenes.Obj("ImgQuestion", Scenes.Obj("ImgShow", face.transform).transform, typeof(Image));
        // The example treats Zoe as listening only while an active object named Micro is found. It
        // reaches this Click even while it is inactive and sends it OnMouseDown and OnMouseUp by
        // name.
        Click micro = Scenes.Obj("Micro", face.transform, typeof(Image), typeof(Animator), typeof(BoxCollider2D), typeof(Click)).GetComponent<Click>();
        micro.click = Resources.Load<Sprite>("Class/MicroOn");
        micro.not = Resources.Load<Sprite>("Class/Micro");
        Scenes.Txt("txtError", face.transform);
        // With a null target and method, the button is built with no call on click.
        Scenes.Btn("btnAvancar", face.transform, null, null);
        // The audio source is a child object of its own, assigned to the Conversation by hand.
        conversation.source = Scenes.Obj("Audio Source", face.transform, typeof(AudioSource)).GetComponent<AudioSource>();
        return face;
    }

    // The dialogue: background video, the two characters, the balloon; the loader last (ShowInfo removes it).
    static GameObject Dialogue()
    {
        GameObject dialogue = Scenes.Obj("CharactersConversation", null, typeof(Animator), typeof(ChConversations_Controller));
        ChConversations_Controller cc = dialogue.GetComponent<ChConversations_Controller>();
        Scenes.Obj("FundoVideo", dialogue.transform, typeof(VideoPlayer));
        Scenes.Obj("Fundo", dialogue.transform, typeof(Image));
        // The two characters' images are wired to playerChar1 and playerChar2 in that order.
        cc.playerChar1 = Scenes.Obj("Character1", dialogue.transform, typeof(Image)).GetComponent<Image>();
        cc.playerChar2 = Scenes.Obj("Character2", dialogue.transform, typeof(Image)).GetComponent<Image>();
        Transform balao = Scenes.Obj("Balao", dialogue.transform, typeof(Image)).transform;
        Scenes.Txt("Mensagem", balao);
        // trClique is the Clique mark inside the balloon, next to the Mensagem text.
        cc.trClique = Scenes.Obj("Clique", balao, typeof(Image)).transform;
        cc.source = Scenes.Obj("Audio Source", dialogue.transform, typeof(AudioSource)).GetComponent<AudioSource>();
        Scenes.Txt("Loading", dialogue.transform, "Loading...");
        return dialogue;
    }

    // Listen and repeat: CreateDialog lays out a copy of the hidden option per phrase.
    static GameObject ListenRepeat()
    {
        GameObject canvas = Scenes.Obj("CanvasDialog", null, typeof(Canvas), typeof(Animator), typeof(ListenRepeat_Control));
        // objectsToDestroy starts as an empty list rather than null.
        canvas.GetComponent<ListenRepeat_Control>().objectsToDestroy = new List<GameObject>();
        CreateDialog dialog = Scenes.Obj("Dialog", canvas.transform, typeof(CreateDialog), typeof(AudioSource)).GetComponent<CreateDialog>();
        dialog.audioSource = dialog.GetComponent<AudioSource>();
        dialog.content = Scenes.Obj("Content", dialog.transform).transform;
        // The option is only a model: it is hidden below and handed to CreateDialog as
        // optionModel, so only its copies show phrases.
        GameObject option = Scenes.Obj("Option", dialog.transform, typeof(Animator), typeof(ListenRepeat_Option));
        ListenRepeat_Option o = option.GetComponent<ListenRepeat_Option>();
        o.character = Scenes.Obj("Character", option.transform, typeof(Image)).GetComponent<Image>();
        Scenes.Txt("Phrase", option.transform);
        // Starts as Listen; after each tap, the example waits until it reads Repeat.
        o.txtRepeat = Scenes.Txt("TxtRepeat", option.transform, "Listen");
        // BtnListen calls the option's own ListenToThis, and the option keeps the button's Image
        // as imgButton.
        o.imgButton = Scenes.Btn("BtnListen", option.transform, o, "ListenToThis").GetComponent<Image>();
        option.SetActive(false);
        dialog.optionModel = option;
        return canvas;
    }

    // The class scene's microphone picker, where GeneralScript lists an entry per microphone.
    public static void Mics(GeneralScript general, Transform canvas)
    {
        // Added to the leave canvas that Scenes.Class builds, where it stays at hand while a game
        // hides the class canvas.
        Scenes.Obj("ContentMics", canvas, typeof(HorizontalLayoutGroup));
        general.micChosenOne = Resources.Load<Sprite>("Class/MicChosen");
        general.micNotChosenOne = Resources.Load<Sprite>("Class/MicNotChosen");
        general.prefabMic = EngineHost.Prefab(null, () =>
        {
            GameObject mic = Scenes.Obj("Mic", null, typeof(Image), typeof(Button), typeof(MicChooseController));
            // Each microphone entry's button calls ChooseThis on that entry's own
            // MicChooseController.
            mic.GetComponent<Button>().onClick.AddPersistentListener(mic.GetComponent<MicChooseController>(), "ChooseThis");
            Scenes.Txt("TxtMic", mic.transform);
            return mic;
        });
    }
}
