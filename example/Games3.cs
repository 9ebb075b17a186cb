// The game prefabs of G23-G34 (see Games.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Games
{
    static partial void Group3()
    {
        // Each entry passes a code, a title, a line of description, a music track and the builder
        // that makes the prefab, then a tutorial text where one is given. The codes CQ1 and CQA
        // share one builder, so they only differ in the Type their lambda hands it.
        Game("WRLD", "World map", "Put each country in its place on the map", GameInfo.Music.clearDay, Builders3.WorldMap, Tutorial("Drag the country onto its shape"));
        Game("MATE", "School materials", "Match the school supplies", GameInfo.Music.sunny, Builders3.SchoolMaterials, Tutorial("Drag each school supply onto its shape"));
        // No tutorial is passed here; AnimalWords builds its own instructions panel with an Ok
        // button.
        Game("CWIN", "Animal words", "Find the four animals", GameInfo.Music.ukelele, Builders3.AnimalWords);
        Game("CQ", "Quiz with lives", "Answer before your lives run out", GameInfo.Music.jazzy, Builders3.LivesQuiz, Tutorial("Tap the right answer"));
        // SoundsQuiz takes a Type, so it is wrapped in a parameterless lambda to take the place
        // the other entries fill with a method group.
        Game("CQ1", "Where are they?", "Listen and choose", GameInfo.Music.goodday, () => Builders3.SoundsQuiz(typeof(ControlQuestions1)), Tutorial("Tap the right answer"));
        Game("CQA", "What are they doing?", "Listen and choose", GameInfo.Music.goodday, () => Builders3.SoundsQuiz(typeof(ControlQuestionsA)), Tutorial("Tap the right answer"));
        Game("CQ274", "Lesson 27 quiz", "Answer before your lives run out", GameInfo.Music.retroSoul, Builders3.Quiz274, Tutorial("Tap the right answer"));
        Game("C271", "Lesson 27 activity", "Choose the right answer and go on", GameInfo.Music.guitar2, Builders3.Stages271, Tutorial("Tap the right answer, then Next"));
        Game("CQT", "Quick quiz", "Answer before the time runs out", GameInfo.Music.eletro, Builders3.TimedQuiz, Tutorial("Tap the right answer"));
        Game("CSNO", "Number slot machine", "Turn the reels to the number and its name", GameInfo.Music.kazoo, Builders3.SlotMachine, Tutorial("Turn the reels, then pull the lever"));
        Game("SNACK", "Snack bar", "Order a snack and a drink", GameInfo.Music.jazz, Builders3.SnackBar, Tutorial("Choose a food and a drink"));
        Game("SHDW", "Guess the shadow", "What is the shadow?", GameInfo.Music.drums, Builders3.Shadows, Tutorial("Tap the name of the shadow"));
        Game("CHOP", "Fruit chop", "Chop the fruit and vegetables named", GameInfo.Music.eletro, Builders3.FruitChop, Tutorial("Swipe across the one that is named"));
    }

    // The builders, in a class of their own so that their names do not meet the other groups' ones.
    static class Builders3
    {
        // A field as the inspector sets it (private [SerializeField] ones too).
        static void Set(object target, string field, object value)
        {
            // GetField returns null when no field of that name is found, and SetValue then throws,
            // so every name passed in must match a field on the target's runtime type. The value
            // must also fit the field's type.
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
        }

        static void GameCamera(Transform parent)
        {
            // MainCamera is the tag Unity's Camera.main looks for.
            Scenes.Obj("GameCamera", parent, typeof(Camera)).tag = "MainCamera";
        }

        // A piece dragged with the mouse and the shape it goes onto.
        static T Piece<T>(string name, Transform pieces, Transform shapes, float x) where T : Component
        {
            // The shape and the piece are mirrored through the origin. For x = -8 the shape sits
            // at (-8, 4) and the piece starts at (8, -4), so a piece never starts on its own shape
            // unless x is 0.
            GameObject shape = Scenes.Obj(name + " shape", shapes, typeof(SpriteRenderer));
            shape.transform.localPosition = new Vector3(x, 4, 0);
            // The piece gets the T component along with a sprite and a BoxCollider2D, and T's
            // private correctForm field is then pointed at the shape.
            GameObject piece = Scenes.Obj(name, pieces, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(T));
            piece.transform.localPosition = new Vector3(-x, -4, 0);
            // The shape is stored as a GameObject, so correctForm must be a GameObject field.
            Set(piece.GetComponent<T>(), "correctForm", shape);
            return piece.GetComponent<T>();
        }

        // G23: one country at a time, dragged onto its shape; Check counts them against the countries.
        public static GameObject WorldMap()
        {
            // The map is a SpriteRenderer whose object doubles as the parent of every country's
            // shape.
            GameObject root = Scenes.Obj("WRLD", null, typeof(Canvas));
            GameCamera(root.transform);
            Scenes.Obj("YouWinPanel", root.transform, typeof(Animator));
            Transform shapes = Scenes.Obj("Map", root.transform, typeof(SpriteRenderer)).transform;
            GameObject countries = Scenes.Obj("Countries", root.transform);
            // The checker is given the common parent of the countries rather than a list.
            Scenes.Obj("Check", root.transform, typeof(CheckWInWorld)).GetComponent<CheckWInWorld>().flagsContainer = countries;
            string[] names = { "Brazil", "France", "Japan" };
            MoveSystemW previous = null;
            for (int i = 0; i < names.Length; i++)
            {
                // With three names, x = 8 * i - 8 gives -8, 0 and 8, so the shapes are spread
                // across the map and the pieces start mirrored below.
                MoveSystemW piece = Piece<MoveSystemW>(names[i], countries.transform, shapes, 8 * i - 8);
                piece.GetComponent<SpriteRenderer>().sprite = Picture("WRLD/" + names[i]);
                // Each country points to the one after it, and the last one keeps a null
                // nextCountry. For example Brazil leads to France and France leads to Japan.
                if (previous != null) previous.nextCountry = piece.gameObject;
                // Only the first country starts active; the rest stay hidden until the one before
                // them hands over through nextCountry.
                piece.gameObject.SetActive(i == 0);
                previous = piece;
            }
            return root;
        }

        // G24: supplies dragged onto their shapes in three stages (a bag ends the first two), their pictures
        // downloaded; the win button, the tutorial hand, and UI slots that items snap into.
        public static GameObject SchoolMaterials()
        {
            // GamesResourcesFinder is on the root so the download list it holds can be filled as
            // the pieces are made.
            GameObject root = Scenes.Obj("MATE", null, typeof(Canvas), typeof(GamesResourcesFinder));
            GameCamera(root.transform);
            CheckWinMaterials check = Scenes.Obj("Controller", root.transform, typeof(CheckWinMaterials)).GetComponent<CheckWinMaterials>();
            Scenes.Txt("TxtStage", root.transform, "MATCH THE SCHOOL SUPPLIES: Book, Notebook, Pencil case, Crayons, Paints and Brush");
            // The stages hold 7, 9 and 1 items. The first two stages end with the bag and the
            // backpack that are looked up by name below.
            string[][] stages = {
                new[] { "Book", "Notebook", "Pencil case", "Crayons", "Paints", "Brush", "Bag" },
                new[] { "Pencil", "Pen", "Sharpener", "Stapler", "Ruler", "Eraser", "Glue", "Scissors", "Backpack" },
                new[] { "Desk" } };
            GameObject[] panels = new GameObject[3];
            for (int s = 0; s < 3; s++)
            {
                panels[s] = Scenes.Obj("Stage" + (s + 1), root.transform);
                Transform shapes = Scenes.Obj("Shapes", panels[s].transform).transform;
                for (int i = 0; i < stages[s].Length; i++)
                {
                    // With x = 3.5 * i - 14, the nine second-stage pieces span -14 to 14 in steps
                    // of 3.5. The first stage's seven span -14 to 7.
                    MoveSystemMaterials piece = Piece<MoveSystemMaterials>(stages[s][i], panels[s].transform, shapes, 3.5f * i - 14);
                    piece.namesresources = "MATE/" + stages[s][i];
                    // Every piece's resource name is queued as an image download on the root, so
                    // the list has one entry per supply, 17 in all.
                    root.GetComponent<GamesResourcesFinder>().archives.Add(new GamesResourcesFinder.ArchiveDownload { resource = piece.namesresources, isImg = true });
                }
            }
            check.stage1 = panels[0];
            check.stage2 = panels[1];
            check.stage3 = panels[2];
            // Find matches the names in the stages array, so renaming "Bag" or "Backpack" there
            // without changing it here makes Find return null and this line throw.
            check.bag1 = panels[0].transform.Find("Bag").gameObject;
            check.bag2 = panels[1].transform.Find("Backpack").gameObject;
            Scenes.Obj("Pencils", panels[2].transform, typeof(Image));
            // The slot's private _transform is the RectTransform where a dropped item is placed in
            // the third stage.
            Set(Scenes.Obj("PencilSlot", panels[2].transform, typeof(ItemSlotMaterials)).GetComponent<ItemSlotMaterials>(), "_transform", Slot("InTheBag", panels[2].transform));

            GameObject tutorial = Scenes.Obj("Tutorial", root.transform, typeof(Animator), typeof(TutorialMaterials));
            TutorialMaterials help = tutorial.GetComponent<TutorialMaterials>();
            help.ani_mate = tutorial.GetComponent<Animator>();
            Scenes.Obj("Hand", tutorial.transform, typeof(Image));
            // The hand gets its own slot, HandEnd, under the tutorial object.
            Set(Scenes.Obj("HandSlot", tutorial.transform, typeof(ItemSlot)).GetComponent<ItemSlot>(), "_transform", Slot("HandEnd", tutorial.transform));
            Scenes.Btn("Help", root.transform, help, "Action_Button");
            // The help button and the finish button both call into TutorialMaterials, and the
            // finish button's object is what the checker shows at the end.
            check.buttonWin = Scenes.Btn("Finish", root.transform, help, "FinalButton").gameObject;
            return root;
        }

        // Where a UI slot puts what is dropped on it.
        static RectTransform Slot(string name, Transform parent)
        {
            // The cast needs the object to carry a RectTransform; otherwise it throws
            // InvalidCastException.
            RectTransform place = (RectTransform)Scenes.Obj(name, parent).transform;
            // Every slot gets the same offset of (300, -200) from its anchors.
            place.anchoredPosition = new Vector2(300, -200);
            return place;
        }

        // G25: word buttons; each animal scores a point and goes away, the others do nothing.
        public static GameObject AnimalWords()
        {
            GameObject root = Scenes.Obj("CWIN", null, typeof(Canvas), typeof(CheckWIn));
            CheckWIn check = root.GetComponent<CheckWIn>();
            Scenes.Txt("Title", root.transform, "Find the four animals");
            Transform words = Scenes.Obj("Words", root.transform).transform;
            foreach (string word in new[] { "Cat", "Table", "Dog", "Chair", "Bird", "Pencil", "Fish" })
            {
                // This is a substring test on the space-separated list. "Cat" is found in it and
                // "Table" is not, so exactly the four animal words are wired to AddPoints.
                bool animal = "Cat Dog Bird Fish".Contains(word);
                Button b = Scenes.Btn(word, words, animal ? check : null, "AddPoints");
                Scenes.Txt("Text", b.transform, word);
                // The hide listener is added after the one Btn set up, so in the persistent list
                // the point is counted before the button deactivates itself.
                if (animal) b.onClick.AddPersistentListener(b.gameObject, "SetActive", false);
            }
            // The instructions panel is kept in the checker's tutorial field, and its Ok button
            // calls FinalButton on the same checker.
            check.tutorial = Scenes.Obj("Instructions", root.transform, typeof(Image));
            Scenes.Txt("Text", check.tutorial.transform, "Tap the words that are animals");
            Scenes.Btn("Ok", check.tutorial.transform, check, "FinalButton");
            return root;
        }

        // What the three-option quizzes find by name: the animation, the panels, the prompt, the lives and
        // three option buttons that pass their Text to VerificaResposta.
        static Button[] QuizScreen(Component quiz, bool prompt, bool lives)
        {
            Transform root = quiz.transform;
            Scenes.Obj("MainAnimation", root, typeof(Animator));
            Scenes.Obj("YouWinPanel", root, typeof(Animator));
            Scenes.Obj("GameOverPanel", root, typeof(Animator));
            // The prompt and the lives counter are optional. Quiz274 leaves out the prompt and
            // SoundsQuiz leaves out the lives.
            if (prompt) Scenes.Txt("Enunciado", root);
            if (lives) Scenes.Txt("Lifes", root);
            Button[] options = new Button[3];
            for (int i = 0; i < 3; i++)
            {
                options[i] = Scenes.Btn("Op" + (i + 1), root, null, null);
                // The button is made with no target, then gets one listener that calls
                // VerificaResposta on the quiz with the button's own Text object as the argument.
                options[i].onClick.AddPersistentListener(quiz, "VerificaResposta", Scenes.Txt("TextOp" + (i + 1), options[i].transform));
            }
            // The buttons are returned in Op1 to Op3 order so callers can wire their images by
            // index.
            return options;
        }

        // A quiz's Questoes (each quiz class has its own Opcao): three options, the prompt, the right one.
        static void Questoes(Component quiz, params string[] rows)
        {
            // GetField without binding flags only finds a public field named Questoes.
            FieldInfo field = quiz.GetType().GetField("Questoes");
            // The list is made as the field's own type, so it can be assigned back with SetValue
            // at the end.
            IList list = (IList)Activator.CreateInstance(field.FieldType);
            foreach (string row in rows)
            {
                // Each row splits into five parts in the order Questao1, Questao2, Questao3,
                // Enunciado, Certo. "Red|Blue|Green|What colour is the sky?|Blue" gives the three
                // options, the question, and "Blue" as the right one.
                string[] values = row.Split('|');
                object opcao = Activator.CreateInstance(field.FieldType.GetGenericArguments()[0]);
                string[] names = { "Questao1", "Questao2", "Questao3", "Enunciado", "Certo" };
                for (int i = 0; i < names.Length; i++)
                    if (opcao.GetType().GetField(names[i]) != null) Set(opcao, names[i], values[i]);
                list.Add(opcao);
            }
            field.SetValue(quiz, list);
        }

        // G26
        public static GameObject LivesQuiz()
        {
            // QuizScreen adds the prompt and the lives text, and 3 lives are allowed before the
            // game ends.
            ControlQuestions quiz = Scenes.Obj("CQ", null, typeof(Canvas), typeof(ControlQuestions)).GetComponent<ControlQuestions>();
            QuizScreen(quiz, true, true);
            // Lifes is set directly here, before the questions are filled in.
            quiz.Lifes = 3;
            Questoes(quiz, "Red|Blue|Green|What colour is the sky?|Blue", "Ten|Two|Four|How much is two plus two?|Four");
            return quiz.gameObject;
        }

        // G27: ControlQuestions1 and ControlQuestionsA (the same quiz) with option pictures and sounds.
        public static GameObject SoundsQuiz(Type type)
        {
            // The quiz component is added by its Type, so any class passed in must have the fields
            // set below.
            GameObject root = Scenes.Obj(type.Name, null, typeof(Canvas), typeof(AudioSource), type);
            Component quiz = root.GetComponent(type);
            Button[] options = QuizScreen(quiz, true, false);
            // The names come out as imgOp_01, imgOp_02 and imgOp_03, holding the Image of buttons
            // Op1 to Op3.
            for (int i = 0; i < 3; i++) Set(quiz, "imgOp_0" + (i + 1), options[i].image);
            Set(quiz, "audio", root.GetComponent<AudioSource>());
            // Resources.Load returns null when no clip exists at that path, and the field is then
            // left null.
            Set(quiz, "correct", Resources.Load<AudioClip>("Sounds/correct"));
            Set(quiz, "wrong", Resources.Load<AudioClip>("Sounds/wrong"));
            Questoes(quiz, "On the table|Under the table|In the box|Where is the cat?|Under the table",
                "Running|Sleeping|Eating|What is the dog doing?|Sleeping");
            return root;
        }

        // G28
        public static GameObject Quiz274()
        {
            // No prompt text is made here, so the rows below leave their fourth part empty.
            ControlQuestions_274 quiz = Scenes.Obj("CQ274", null, typeof(Canvas), typeof(ControlQuestions_274)).GetComponent<ControlQuestions_274>();
            QuizScreen(quiz, false, true);
            // These Find calls depend on QuizScreen having already created children with exactly
            // these names.
            quiz.MainAnime = quiz.transform.Find("MainAnimation").GetComponent<Animator>();
            quiz.WinPanel = quiz.transform.Find("YouWinPanel").GetComponent<Animator>();
            quiz.LostPanel = quiz.transform.Find("GameOverPanel").GetComponent<Animator>();
            quiz.Lifes = 2;
            Questoes(quiz, "I am|I is|I are||I am", "They was|They were|They is||They were");
            return quiz.gameObject;
        }

        // G29: four panels, each a question with a right and a wrong answer and a Next button; two speakers.
        public static GameObject Stages271()
        {
            // Each stage string holds the right answer before the bar and the wrong one after it.
            Controller271 control = Scenes.Obj("C271", null, typeof(Canvas), typeof(Controller271)).GetComponent<Controller271>();
            string[] stages = { "Good morning!|Good night!", "My name is Zoe.|I am ten.", "She is my sister.|He is my sister.", "Nice to meet you!|Goodbye!" };
            control.stages = new GameObject[stages.Length];
            for (int i = 0; i < stages.Length; i++)
            {
                control.stages[i] = Scenes.Obj("Stage" + (i + 1), control.transform);
                // The Next button is made first so both answers can be handed it as their next
                // object; its own next stays null.
                GameObject next = Option271(control.stages[i].transform, "Next", null).gameObject;
                next.GetComponent<btnController271>().nextStage = true;
                // The string is split once per option. For "She is my sister.|He is my sister."
                // the first part is marked correct and the second wrong.
                Option271(control.stages[i].transform, stages[i].Split('|')[0], next).correct = true;
                Option271(control.stages[i].transform, stages[i].Split('|')[1], next).wrong = true;
            }
            for (int i = 1; i <= 2; i++)
            {
                // Each speaker gets an AudioSource that plays listen1 or listen2 on click.
                // playOnAwake is off, so nothing sounds on load.
                Button speaker = Scenes.Btn("Speaker" + i, control.transform, null, null);
                AudioSource audio = speaker.gameObject.AddComponent<AudioSource>();
                audio.clip = Resources.Load<AudioClip>("Games/C271/listen" + i);
                audio.playOnAwake = false;
                speaker.onClick.AddPersistentListener(audio, "Play");
                if (i == 1) control.btn1 = speaker.gameObject; else control.btn2 = speaker.gameObject;
            }
            // This has to come after the loop, because btn2 is only assigned on its second pass.
            control.Audiobtn2 = control.btn2.GetComponent<AudioSource>();
            return control.gameObject;
        }

        /// <summary>
        /// An answer or Next button that carries its own AudioSource and a btnController271, with
        /// the correct and wrong clips loaded into it.
        /// </summary>
        static btnController271 Option271(Transform stage, string text, GameObject next)
        {
            Button b = Scenes.Btn(text, stage, null, null);
            Scenes.Txt("Text", b.transform, text);
            // The AudioSource is added empty, and the clips go into the controller's fields.
            b.gameObject.AddComponent<AudioSource>();
            btnController271 option = b.gameObject.AddComponent<btnController271>();
            b.onClick.AddPersistentListener(option, "ClickButton");
            // The Next object is passed by reference, so both answers in a stage point at the same
            // button.
            option.next = next;
            option.Acorrect = Resources.Load<AudioClip>("Sounds/correct");
            option.Awrong = Resources.Load<AudioClip>("Sounds/wrong");
            return option;
        }

        // G30: the questions on the animated object (its Animator reveals each one), four answer buttons,
        // the countdown "Counter" and the relay the animation events call.
        public static GameObject TimedQuiz()
        {
            // Every component the game looks up sits on the root: the Animator, the question data,
            // its controller and TimerSpy.
            GameObject root = Scenes.Obj("CQT", null, typeof(Canvas), typeof(Animator), typeof(Questions), typeof(ControllerQuestions), typeof(TimerSpy));
            Questions questions = root.GetComponent<Questions>();
            questions.hasTitle = true;
            // rightAnswer counts from 1 to match the buttons. "A cow" is question2, so rightAnswer
            // is 2, the number button Q2 sends to Answer.
            questions.questions = new List<Questions.QuestionInfo> {
                new Questions.QuestionInfo { enunciado = "What animal says moo?", question1 = "A cat", question2 = "A cow", question3 = "A dog", question4 = "A duck", rightAnswer = 2 },
                new Questions.QuestionInfo { enunciado = "What colour is a banana?", question1 = "Blue", question2 = "Red", question3 = "Black", question4 = "Yellow", rightAnswer = 4 } };
            Scenes.Obj("YouWinPanel", root.transform, typeof(Animator));
            Scenes.Obj("GameOverPanel", root.transform, typeof(Animator));
            Scenes.Txt("Enunciado", root.transform);
            // Button Qi calls Answer with i and holds a text named qi for its option.
            for (int i = 1; i <= 4; i++) Scenes.Txt("q" + i, Scenes.Btn("Q" + i, root.transform, root.GetComponent<ControllerQuestions>(), "Answer", i).transform);
            TimerScript timer = Scenes.Obj("Counter", root.transform, typeof(TimerScript)).GetComponent<TimerScript>();
            // The countdown is set to 30, with its own text and a circle Image under Counter.
            timer.limitTime = 30;
            timer.display = Scenes.Txt("Time", timer.transform);
            timer.circleLoader = Scenes.Obj("Circle", timer.transform, typeof(Image)).GetComponent<Image>();
            return root;
        }

        // G31: the lever, the two reels (number and word) with their arrow buttons, a picture per stage.
        public static GameObject SlotMachine()
        {
            ControllerCasino casino = Scenes.Obj("CSNO", null, typeof(Canvas), typeof(ControllerCasino)).GetComponent<ControllerCasino>();
            Transform root = casino.transform;
            Scenes.Txt("Number", root);
            Scenes.Txt("Extense", root);
            Scenes.Obj("alavanca", root, typeof(Animator));
            Scenes.Btn("CheckButton", root, casino, "Check").gameObject.AddComponent<AudioSource>();
            casino.correct = Resources.Load<AudioClip>("Sounds/correct");
            casino.wrong = Resources.Load<AudioClip>("Sounds/wrong");
            // Seven pictures are made, so ControllerCasino needs fields stage1 to stage7; Set
            // throws if one is missing.
            string[] pictures = { "four", "seven", "nine", "thirteen", "twenty-five", "sixty", "one hundred" };
            for (int i = 0; i < pictures.Length; i++)
            {
                GameObject stage = Scenes.Obj("Stage" + (i + 1), root, typeof(Image));
                stage.GetComponent<Image>().sprite = Picture("CSNO/" + pictures[i]);
                // The stage objects go into the controller by name through reflection, one per
                // picture in order.
                Set(casino, "stage" + (i + 1), stage);
            }
            foreach (string reel in new[] { "NumberUp", "NumberDown", "WordUp", "WordDown" })
            {
                Button b = Scenes.Btn(reel, root, null, null);
                ControllerTexts texts = b.gameObject.AddComponent<ControllerTexts>();
                // The button name decides the reel and the direction. "NumberUp" gives e true and
                // up true, and "WordDown" gives both false.
                texts.e = reel.StartsWith("Number");
                texts.up = reel.EndsWith("Up");
                b.onClick.AddPersistentListener(texts, "ClickE");
            }
            return casino.gameObject;
        }

        // G32: the menu's buttons write the chosen food or drink; the order's recording plays at the end.
        public static GameObject SnackBar()
        {
            // The root carries the AudioSource that the recorded order and thanks play through.
            ControllerMenu menu = Scenes.Obj("SNACK", null, typeof(Canvas), typeof(AudioSource), typeof(ControllerMenu)).GetComponent<ControllerMenu>();
            menu.food = Scenes.Txt("Food", menu.transform);
            menu.drink = Scenes.Txt("Drink", menu.transform);
            menu.price = Scenes.Txt("Price", menu.transform);
            menu.playAudio = Scenes.Btn("PlayAudio", menu.transform, menu, "ButtonAudio").gameObject;
            menu.audioSource = menu.GetComponent<AudioSource>();
            // playOnAwake is off so neither clip sounds when the prefab loads.
            menu.audioSource.playOnAwake = false;
            menu.audioClips = new[] { Resources.Load<AudioClip>("Games/SNACK/order"), Resources.Load<AudioClip>("Games/SNACK/thanks") };
            // Each menu button calls the Text's set_text with its own name, so tapping "A Hot Dog"
            // writes that string into the Food text. The same string is also its label.
            foreach (string food in new[] { "X-BURGUER", "X-BURGUER BACON", "DOUBLE X", "X-BURGUER TRIPLE", "An Original Cheese", "A Hot Dog", "A Chicken Sandwich", "An Italian Sausage", "A Grilled Cheese" })
                Scenes.Txt("Text", Scenes.Btn(food, menu.transform, menu.food, "set_text", food).transform, food);
            foreach (string drink in new[] { "Cola", "Lemon Tea", "Coffee", "Ice Water", "Orange Juice" })
                Scenes.Txt("Text", Scenes.Btn(drink, menu.transform, menu.drink, "set_text", drink).transform, drink);
            return menu.gameObject;
        }

        // G33: five rounds, each a black silhouette with the right name (it reveals the picture) and a wrong one.
        public static GameObject Shadows()
        {
            ControllerShadows shadows = Scenes.Obj("SHDW", null, typeof(Canvas), typeof(ControllerShadows)).GetComponent<ControllerShadows>();
            // Each round is written as the right name, a bar, then the wrong name. The right name
            // also picks the picture.
            string[] rounds = { "Elephant|Mouse", "Giraffe|Horse", "Rabbit|Cat", "Bicycle|Car", "Umbrella|Tree" };
            for (int i = 0; i < rounds.Length; i++)
            {
                GameObject round = Scenes.Obj("Round" + (i + 1), shadows.transform);
                Image picture = Scenes.Obj("Picture", round.transform, typeof(Image)).GetComponent<Image>();
                picture.sprite = Picture("SHDW/" + rounds[i].Split('|')[0]);
                // The Image colour multiplies the sprite, so black turns the picture into a
                // silhouette that keeps its shape.
                picture.color = Color.black;
                Set(shadows, "image" + (i + 1), picture);
                Set(shadows, "go" + (i + 1), round);
                // Only the right-name button has a target, calling buttonAction on the controller;
                // it is stored with the round through the image and go fields.
                Scenes.Txt("Text", Scenes.Btn(rounds[i].Split('|')[0], round.transform, shadows, "buttonAction").transform, rounds[i].Split('|')[0]);
                // The wrong-name button is made with no target.
                Scenes.Txt("Text", Scenes.Btn(rounds[i].Split('|')[1], round.transform, null, null).transform, rounds[i].Split('|')[1]);
            }
            return shadows.gameObject;
        }

        // G34: a spawner per stage (fruit, vegetables, both), each stage's target word ("Text", "TextStage2",
        // "TextStage3", changed by fruitnames), the stage title, the score and the blade.
        public static GameObject FruitChop()
        {
            ControllerSpwanStage stages = Scenes.Obj("CHOP", null, typeof(Canvas), typeof(ControllerSpwanStage)).GetComponent<ControllerSpwanStage>();
            Transform root = stages.transform;
            GameCamera(root);
            Scenes.Obj("TextChop", root, typeof(Text), typeof(Animator)).GetComponent<Text>().text = "CHOP FRUITS";
            Scenes.Txt("score", root, "0");
            // The blade is a Rigidbody2D and CircleCollider2D moved by Mouse, tagged Blade.
            // minspeedcut is set to 0.5 and its trail comes from a prefab built by a factory.
            GameObject blade = Scenes.Obj("Blade", root, typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(Mouse));
            blade.tag = "Blade";
            blade.GetComponent<Mouse>().minspeedcut = 0.5f;
            blade.GetComponent<Mouse>().linePrefab = EngineHost.Prefab(null, () => Scenes.Obj("Trail"));
            // Each row splits into the title object's name, the spawner's name and two items.
            // "TextStage2|Vegetables|Carrot|Tomato" gives title TextStage2, spawner Vegetables,
            // and carrots and tomatoes.
            string[] names = { "Text|Fruits|Apple|Banana", "TextStage2|Vegetables|Carrot|Tomato", "TextStage3|FruitsAndVegetables|Banana|Carrot" };
            GameObject[] spawners = new GameObject[3], titles = new GameObject[3];
            for (int s = 0; s < 3; s++)
            {
                string[] n = names[s].Split('|');
                titles[s] = Scenes.Obj(n[0], root, typeof(Text), typeof(fruitnames));
                // The stage's two items are named here in the same order as the spawner gets them:
                // the first red, the second yellow.
                titles[s].GetComponent<fruitnames>().listanomef = new List<fruitnames.fruitmodel> {
                    new fruitnames.fruitmodel { name = n[2], color = Color.red, myFonts = new Font("Arial") },
                    new fruitnames.fruitmodel { name = n[3], color = Color.yellow, myFonts = new Font("Arial") } };
                FruitSpawn spawn = Scenes.Obj(n[1], root, typeof(FruitSpawn)).GetComponent<FruitSpawn>();
                spawn.fruits = new List<FruitSpawn.fruitprefab> { Thrown(n[2]), Thrown(n[3]) };
                // Each spawner gets two launch points, at (-6, -8) and (6, -8) in its local space.
                spawn.spawnrandom = new[] { -6f, 6f }.Select(x => { Transform t = Scenes.Obj("Point", spawn.transform).transform; t.localPosition = new Vector3(x, -8, 0); return t; }).ToArray();
                spawners[s] = spawn.gameObject;
            }
            // Stages are handed over in order, so the spawner at index 0 and the title at index 0
            // make the first stage.
            stages.goStage = spawners[0]; stages.goStage2 = spawners[1]; stages.goStage3 = spawners[2];
            stages.txtstage = titles[0]; stages.txtstage2 = titles[1]; stages.txtstage3 = titles[2];
            return stages.gameObject;
        }

        // A thrown fruit: its "banana" child (renamed after the fruit when thrown) flies and can be sliced.
        static FruitSpawn.fruitprefab Thrown(string name)
        {
            // The prefab is built by a factory, so its root takes the item's name and the name is
            // captured by the lambda.
            GameObject prefab = EngineHost.Prefab(null, () =>
            {
                GameObject thrown = Scenes.Obj(name);
                // The child "banana" is the part that flies and gets hit, carrying the sprite, the
                // physics and the Fruit component.
                GameObject piece = Scenes.Obj("banana", thrown.transform, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(Fruit));
                piece.GetComponent<SpriteRenderer>().sprite = Picture("CHOP/" + name);
                // The sliced version is a separate prefab named after the item plus " halves".
                piece.GetComponent<Fruit>().SlicedFruit = EngineHost.Prefab(null, () => Scenes.Obj(name + " halves", null, typeof(SpriteRenderer)));
                return thrown;
            });
            // nome holds the same name the prefab and its sprite path use.
            return new FruitSpawn.fruitprefab { nome = name, prefab = prefab };
        }
    }
}
