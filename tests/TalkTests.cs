using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The sign and NPCs, the boss quiz, the boss cutscene, the branching dialogue.</summary>
public class TalkTests
{
    readonly Level level = new Level();

    static GameObject Prompt(NPC npc) =>
        ((SpriteRenderer)typeof(NPC).GetField("_interactSprite", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(npc)).gameObject;

    [Fact]
    public void SignAndNpcsPageThroughTheirParagraphs()
    {
        var messages = new[] { "Placa", "Pitomba", "Renata" }.Select(n => Level.Message(n, n + ": oi", n + ": tchau")).ToArray();
        var npcs = new NPC[]
        {
            Level.Talker<PlacaScript>(20, messages[0], level.dialogue),
            Level.Talker<NPC_Pitomba>(30, messages[1], level.dialogue),
            Level.Talker<NPC_Renata>(40, messages[2], level.dialogue),
        };
        Play.Frames(1);
        Assert.False(Prompt(level.sign).activeSelf);
        Play.Press(KeyCode.F);
        Assert.False(level.dialogue.gameObject.activeSelf);

        for (int i = 0; i < npcs.Length; i++)
        {
            level.pedro.transform.position = npcs[i].transform.position + new Vector3(-1, 0);
            Play.Frames(1);
            Assert.True(Prompt(npcs[i]).activeSelf);
            Play.Press(KeyCode.F);
            Assert.True(level.dialogue.gameObject.activeSelf);
            Assert.Equal(messages[i].speakerName, level.speaker.text);
            Assert.Same(messages[i].speakerPortrait, level.portrait.sprite);
            Assert.Equal(messages[i].paragraphs[0], level.paragraph.text);
            Assert.False(PlayerController.canMove);
            Play.Press(KeyCode.F);
            Assert.Equal(messages[i].paragraphs[1], level.paragraph.text);
            Play.Press(KeyCode.F);
            Assert.False(level.dialogue.gameObject.activeSelf);
            Assert.True(PlayerController.canMove);
        }
        Play.Press(KeyCode.F);
        Assert.True(level.dialogue.gameObject.activeSelf);
        Assert.Equal("Renata: oi", level.paragraph.text);
    }

    /// <summary>Pedro walks up to the Ratoboss and presses F.</summary>
    NPC_Ratoboss OpenQuiz()
    {
        Play.Frames(1);
        level.pedro.transform.position = new Vector3(8, 0.5f);
        Play.Press(KeyCode.F);
        return level.boss;
    }

    [Fact]
    public void BossQuizGoesFromTheTextPageToTheQuestionUntilTheBossIsDead()
    {
        var boss = OpenQuiz();
        Assert.True(boss.quizPanel.activeSelf);
        Assert.Equal(boss.quizzes[0].question, boss.questionText.text);
        Assert.All(boss.answerButtons, b => Assert.False(b.gameObject.activeSelf));
        Assert.False(PlayerController.canMove);

        Play.Press(KeyCode.F);
        Play.Frames(15);
        Assert.Equal(boss.quizzes[1].question, boss.questionText.text);
        Assert.Equal(new[] { true, true, true, false }, boss.answerButtons.Select(b => b.gameObject.activeSelf));
        Assert.Equal("8", boss.answerTexts[1].text);

        var cameraHome = level.virtualCamera.transform.position;
        boss.answerButtons[0].onClick.Invoke();
        Play.Frames(1);
        Assert.NotEqual(cameraHome, level.virtualCamera.transform.position);
        Assert.Equal(2, PlayerController.currentHealth);
        Assert.Equal(2f, level.health.value);

        boss.answerButtons[1].onClick.Invoke();
        Play.Frames(10);
        Assert.True(boss.quizPanel.activeSelf);
        Play.Frames(6);
        Assert.False(boss.quizPanel.activeSelf);
        Assert.True(NPC_Ratoboss.dead);
        Assert.True(PlayerController.canMove);
    }

    [Fact]
    public void EscClosesTheQuizAndWrongAnswersKillPedro()
    {
        var boss = OpenQuiz();
        Play.Frames(1, KeyCode.Escape);
        Assert.False(boss.quizPanel.activeSelf);
        Assert.True(PlayerController.canMove);

        Play.Press(KeyCode.F);
        Play.Press(KeyCode.F);
        Play.Frames(15);
        for (int i = 0; i < 3; i++) boss.answerButtons[2].onClick.Invoke();
        Assert.False(PlayerController.Alive);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void AQuizEndingOnATextPageClosesOnceAndOpensAgain()
    {
        level.boss.quizzes = new[] { level.boss.quizzes[0] };
        var boss = OpenQuiz();
        Play.Frames(1, KeyCode.Escape);
        Play.Press(KeyCode.F);
        Play.Frames(35);
        Assert.True(boss.quizPanel.activeSelf);
        Assert.False(NPC_Ratoboss.dead);

        Play.Press(KeyCode.F);
        Play.Frames(10);
        Play.Press(KeyCode.F);
        Play.Frames(20);
        Assert.False(boss.quizPanel.activeSelf);
        Assert.True(NPC_Ratoboss.dead);
        NPC_Ratoboss.dead = false;
        Play.Press(KeyCode.F);
        Play.Frames(35);
        Assert.True(boss.quizPanel.activeSelf);
        Assert.False(NPC_Ratoboss.dead);
    }

    [Fact]
    public void CutSceneManagerPlaysTheDirectorOnceTheBossIsDead()
    {
        Play.Frames(2);
        Assert.Equal(PlayState.Paused, level.director.state);
        NPC_Ratoboss.dead = true;
        Play.Frames(1);
        Assert.Equal(PlayState.Playing, level.director.state);
        Assert.False(level.cutScene.gameObject.activeSelf);
    }

    static DialogueNode Node(string content, params (string text, DialogueNode next)[] options)
    {
        var node = ScriptableObject.CreateInstance<DialogueNode>();
        node.content = content;
        node.options = options.Select(o => new DialogueNode.Option { text = o.text, nextDialogue = o.next }).ToArray();
        return node;
    }

    [Fact]
    public void BranchingDialogueFollowsTheChosenOption()
    {
        StandIn.NewScene();
        var quiz = Level.Ui<QuizManager>("QuizManager");
        quiz.dialoguePanel = new GameObject("Panel");
        quiz.dialogueText = Level.Ui<TextMeshProUGUI>("Text");
        for (int i = 0; i < 4; i++)
        {
            quiz.optionButtons[i] = Level.Ui<Button>("Option");
            Level.Ui<TextMeshProUGUI>("OptionText").transform.parent = quiz.optionButtons[i].transform;
        }
        var start = Node("Vamos?", ("Vamos", Node("Tchau!", ("Fim", null))), ("Não", null));
        Play.Press(KeyCode.Alpha1);
        Assert.False(quiz.dialoguePanel.activeSelf);

        quiz.StartDialogue(start);
        Assert.True(quiz.dialoguePanel.activeSelf);
        Assert.Equal("Vamos?", quiz.dialogueText.text);
        Assert.Equal("2. Não", quiz.optionButtons[1].GetComponentInChildren<TextMeshProUGUI>().text);
        Assert.Equal(new[] { true, true, false, false }, quiz.optionButtons.Select(b => b.gameObject.activeSelf));

        quiz.optionButtons[0].onClick.Invoke();
        Assert.Equal("Tchau!", quiz.dialogueText.text);
        Assert.False(quiz.optionButtons[1].gameObject.activeSelf);
        Play.Frames(1, KeyCode.Alpha1);
        Assert.False(quiz.dialoguePanel.activeSelf);
    }
}
