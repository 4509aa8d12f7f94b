/*
 * Builds the whole playable level in the constructor: the ground, Pedro with his health bar and
 * peso counter, a trigger box tagged Peso, the sign with its dialogue box, the Ratoboss with its
 * quiz panel, and the cutscene director. The static helpers Obj, Ui, Box, Message and Talker
 * create the objects. Each part the host must reach is kept in a public field: Program uses these
 * to click quiz answers, and Show reads them back into one status line per frame.
 */
using Cinemachine;
using TMPro;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;

/// <summary>
/// The host's part, not the game's: builds in code the objects that a scene of the game would hold,
/// with the real scripts, their serialized fields set as Unity's scene loading would.
/// </summary>
public class Level
{
    public GameObject ground;
    public PlayerController pedro;
    public Text pesoText;
    public Slider health;
    public Canvas healthCanvas;
    public DialogueController dialogue;
    public TextMeshProUGUI speaker, paragraph;
    public Image portrait;
    public PlacaScript sign;
    public NPC_Ratoboss boss;
    public CinemachineVirtualCamera virtualCamera;
    public CutSceneManager cutScene;
    public PlayableDirector director;

    /// <summary>Ground from x = -10 to 60 with its top at y = 0; walking right, Pedro meets a Peso, the sign and the Ratoboss.</summary>
    public Level()
    {
        StandIn.NewScene();
        // The centre (25, -0.5) and size 70 by 1 give the stated extent: 25 - 35 = -10, 25 + 35 =
        // 60, and -0.5 + 0.5 = 0 for the top.
        ground = Box(Obj("Chao", 25, -0.5f), 70, 1).gameObject;
        // Physics2D.BoxCast keeps a collider only when its layer's bit is in the mask it is given,
        // so a mask built from the name GroundLayer finds this box.
        ground.layer = LayerMask.NameToLayer("GroundLayer");

        healthCanvas = Ui<Canvas>("HealthBar");
        var bar = healthCanvas.gameObject.AddComponent<HealthBar>().Set("slider", health = Ui<Slider>("Slider"));
        var pedroObject = Obj("Pedro", 0, 0.5f, "Player");
        // Pedro stays inactive until all his components are added and his fields are set, so his
        // scripts wake with their values in place, as after scene loading. At y 0.5 his 1 by 1 box
        // has its bottom at 0, on the ground's top.
        pedroObject.SetActive(false);
        Box(pedroObject, 1, 1);
        pedroObject.AddComponent<Rigidbody2D>();
        pedroObject.AddComponent<Animator>();
        pedroObject.AddComponent<SpriteRenderer>();
        pedro = pedroObject.AddComponent<PlayerController>()
            .Set("healthBar", bar).Set("pesoText", pesoText = Ui<Text>("PesoText")).Set("movSpeed", 10f).Set("jumpPower", 8f);
        pedroObject.AddComponent<AnimationHandler>();
        pedroObject.SetActive(true);

        // Its half-size box spans x 1.75 to 2.25 and Pedro's spans -0.5 to 0.5, so the two overlap
        // once Pedro has moved more than 1.25 to the right.
        Box(Obj("Peso", 2, 0.5f, "Peso"), 0.5f, 0.5f, true);

        dialogue = Obj("DialogueBox").AddComponent<DialogueController>()
            .Set("NPCNameText", speaker = Ui<TextMeshProUGUI>("Name"))
            .Set("NPCDialogueText", paragraph = Ui<TextMeshProUGUI>("Paragraph"))
            .Set("NPCPortrait", portrait = Ui<Image>("Portrait"));
        dialogue.gameObject.SetActive(false);
        sign = Talker<PlacaScript>(3, Message("Placa", "Bem-vindo ao MelteVo!", "Junte os pesos e enfrente o Ratoboss."), dialogue);

        virtualCamera = Obj("VirtualCamera", 10, 0.5f).AddComponent<CinemachineVirtualCamera>();
        var shake = virtualCamera.gameObject.AddComponent<CinemachineScreenShake>();
        // The boss gets the same HealthBar as Pedro, so both drive the one Slider.
        boss = Obj("Ratoboss", 10, 0.5f).AddComponent<NPC_Ratoboss>().Set("healthBar", bar).Set("screenShake", shake);
        boss.interactionIndicator = Ui<SpriteRenderer>("Indicator");
        boss.quizPanel = new GameObject("QuizPanel");
        boss.speakerPortrait = Ui<Image>("BossPortrait");
        boss.speakerNameText = Ui<TextMeshProUGUI>("BossName");
        boss.questionText = Ui<TextMeshProUGUI>("Question");
        for (int i = 0; i < 4; i++)
        {
            boss.answerButtons[i] = Ui<Button>("Answer" + (i + 1));
            boss.answerTexts[i] = Ui<TextMeshProUGUI>("AnswerText" + (i + 1));
            boss.answerTexts[i].transform.parent = boss.answerButtons[i].transform;
        }
        // The first entry has an empty answers array; in the second, correctAnswerIndex 1 is the
        // answer "8".
        boss.quizzes = new[]
        {
            new QuizData { speakerName = "Ratoboss", question = "Então você quer passar? Responda!", answers = new string[0] },
            new QuizData { speakerName = "Ratoboss", question = "Quantos pesos o Pedro precisa?", answers = new[] { "3", "8", "10" }, correctAnswerIndex = 1 },
        };

        director = Ui<PlayableDirector>("BossTimeline");
        // Ui leaves duration at 0, which would make Advance stop the director on its first step.
        // At 1, frames of 0.1 s take ten steps, since ten float 0.1 values sum in double to just
        // over 1.
        director.duration = 1;
        cutScene = Obj("CutSceneManager").AddComponent<CutSceneManager>().Set("director", director);
    }

    public static GameObject Obj(string name, float x = 0, float y = 0, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.position = new Vector3(x, y);
        return go;
    }

    /// <summary>A UI piece or other part with no fields to set before it wakes.</summary>
    public static T Ui<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    public static BoxCollider2D Box(GameObject go, float width, float height, bool trigger = false)
    {
        var box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return box;
    }

    public static DialogueMessage Message(string speakerName, params string[] paragraphs)
    {
        var message = ScriptableObject.CreateInstance<DialogueMessage>();
        message.speakerName = speakerName;
        // A blank Sprite, so the message carries a portrait object rather than null.
        message.speakerPortrait = new Sprite();
        message.paragraphs = paragraphs;
        return message;
    }

    /// <summary>An NPC at x, with its prompt sprite, its DialogueMessage and the scene's DialogueController.</summary>
    public static T Talker<T>(float x, DialogueMessage message, DialogueController controller) where T : NPC, new() =>
        Obj(typeof(T).Name, x, 0.5f).AddComponent<T>()
            .Set("_interactSprite", Ui<SpriteRenderer>("Prompt")).Set("_dialogueMessage", message).Set("_dialogueController", controller);

    /// <summary>One line of what a player sees.</summary>
    public string Show()
    {
        // The cast to Vector2 drops z and prints two decimals, so Pedro at the start reads (0.00,
        // 0.50).
        var line = $"Pedro {(Vector2)pedro.transform.position} | Peso {pesoText.text} | Vida {health.value}";
        if (dialogue.gameObject.activeSelf) line += $" | {speaker.text}: {paragraph.text}";
        if (boss.quizPanel.activeSelf)
        {
            line += $" | {boss.speakerNameText.text}: {boss.questionText.text}";
            for (int i = 0; i < 4; i++)
                if (boss.answerButtons[i].gameObject.activeSelf) line += $" [{i + 1}] {boss.answerTexts[i].text}";
        }
        return line;
    }
}
