/*
 * Runs a boss quiz encounter. When the player is within interactionRadius and presses
 * interactionKey, the quiz panel opens, player movement is frozen through the static
 * PlayerController.canMove, and each QuizData entry in quizzes is shown in order. Entries with
 * answers show up to four buttons and advance only on the correct one; a wrong pick shakes the
 * camera, costs the player one health point and refreshes the health bar. Entries with no answers
 * are text slides that F advances. Once the index passes the last entry, the panel closes and the
 * static dead flag turns true.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Collections;

public class NPC_Ratoboss : MonoBehaviour
{
    [Header("NPC References")]
    public float interactionRadius = 3f;
    public SpriteRenderer interactionIndicator;
    public KeyCode interactionKey = KeyCode.F;

    [Header("Quiz UI References")]
    public GameObject quizPanel;
    public Image speakerPortrait;
    public TMP_Text speakerNameText;
    public TMP_Text questionText;
    public Button[] answerButtons = new Button[4];
    public TMP_Text[] answerTexts = new TMP_Text[4];

    [Header("Quiz Content")]
    public QuizData[] quizzes;
    /// <summary>
    /// Shared by Update, LoadQuiz, OnAnswerSelected and both coroutines, and reset to 0 each time
    /// the panel opens.
    /// </summary>
    private int currentQuizIndex = 0;

    [Header("Feedback")]
    public AudioClip openSound;
    public AudioClip closeSound;
    public AudioClip correctSound;
    public AudioClip wrongSound;
    private AudioSource audioSource;

    private Transform player;
    private bool isUIVisible = false;
    private bool playerInRange = false;

    [Header("Health Bar")]
    [SerializeField] private HealthBar healthBar;
    [Header("Virtual camera com shake")]
    [SerializeField] private CinemachineScreenShake screenShake;

    /// <summary>
    /// True while the shown entry has an empty answers array, so Update lets F advance it instead
    /// of a button.
    /// </summary>
    private bool isTextQuiz;
    /// <summary>
    /// Static, so other scripts can read it without a reference; Start clears it and
    /// HideQuizAfterDelay sets it after the final entry.
    /// </summary>
    public static bool dead;

    void Start()
    {
        dead = false;
        player = GameObject.FindGameObjectWithTag("Player").transform;
        quizPanel.SetActive(false);

        if (interactionIndicator != null)
            interactionIndicator.enabled = false;

        // The source is added at runtime with spatialBlend 1, so the feedback sounds are fully 3D
        // and fade with distance from the boss.
        audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.spatialBlend = 1f;

        for (int i = 0; i < answerButtons.Length; i++)
        {
            // Copies the loop variable so each listener passes its own button number, e.g. the
            // third button calls OnAnswerSelected(2).
            int index = i;
            answerButtons[i].onClick.AddListener(() => OnAnswerSelected(index));
        }
    }

    void Update()
    {
        if(isTextQuiz && Input.GetKeyDown(KeyCode.F))
        {
            currentQuizIndex++;
            // With 3 entries, F on the last slide makes the index 3, so the panel hides after 0.5
            // s; the load started next finds 3 >= 3 and returns without changing anything.
            if(currentQuizIndex >= quizzes.Length)
            {
                isTextQuiz = false;
                StartCoroutine(HideQuizAfterDelay(0.5f));
            }
            StartCoroutine(LoadNextQuizAfterDelay(0.25f));
        }
        if (player == null) return;

        float distance = Vector3.Distance(transform.position, player.position);
        playerInRange = distance <= interactionRadius;

        // Ativa ou desativa o seletor visual se existir
        if (interactionIndicator != null)
            interactionIndicator.enabled = playerInRange;

        // Se o player está perto e aperta a tecla de interação
        if (playerInRange && Input.GetKeyDown(interactionKey))
        {
            // Keeps a second press of the same key from restarting the quiz at entry 0 while the
            // panel is open.
            if (!isUIVisible)
            {
                ShowQuizUI();
            }
        }
        else if (isUIVisible && Input.GetKeyDown(KeyCode.Escape))
        {
            HideQuizUI();
        }
    }

    void ShowQuizUI()
    {
        PlayerController.canMove = false;
        Cursor.visible = true;

        if (quizzes.Length == 0)
        {
            return;
        }

        isUIVisible = true;
        quizPanel.SetActive(true);
        currentQuizIndex = 0;
        LoadQuiz(currentQuizIndex);

        if (openSound)
            audioSource.PlayOneShot(openSound);

    }

    void HideQuizUI()
    {
        interactionIndicator.gameObject.SetActive(true);
        Cursor.visible = true;
        PlayerController.canMove = true;
        isUIVisible = false;
        isTextQuiz = false;
        quizPanel.SetActive(false);

        if (closeSound)
            audioSource.PlayOneShot(closeSound);
    }

    void LoadQuiz(int quizIndex)
    {
        if (quizIndex >= quizzes.Length) return;

        // The length of answers decides the mode for this entry: empty means a text slide advanced
        // by F, anything else means button answers.
        if(quizzes[currentQuizIndex].answers.Length == 0)
        {
            isTextQuiz = true;
        }
        if(quizzes[currentQuizIndex].answers.Length != 0)
        {
            isTextQuiz = false;
        }

        QuizData quiz = quizzes[quizIndex];
        speakerPortrait.sprite = quiz.speakerImage;
        speakerNameText.text = quiz.speakerName;
        questionText.text = quiz.question;

        // Buttons beyond the entry's answers are hidden, so an entry with two answers shows only
        // the first two buttons and a text slide hides all four.
        for (int i = 0; i < answerTexts.Length; i++)
        {
            if (i < quiz.answers.Length)
            {
                answerTexts[i].text = quiz.answers[i];
                answerButtons[i].gameObject.SetActive(true);
            }
            else
            {
                answerButtons[i].gameObject.SetActive(false);
            }
        }
    }

    void OnAnswerSelected(int index)
    {
        if (currentQuizIndex >= quizzes.Length) return;

        QuizData currentQuiz = quizzes[currentQuizIndex];
        
        bool isCorrect = index == currentQuiz.correctAnswerIndex;

        if (isCorrect && correctSound)
            audioSource.PlayOneShot(correctSound);
        else if (!isCorrect && wrongSound)
            audioSource.PlayOneShot(wrongSound);

        // A correct pick on entry 1 of 3 moves the index to 2 and loads it after 0.25 s; a correct
        // pick on the last entry moves it to 3 and hides the panel instead.
        if (isCorrect)
        {
            currentQuizIndex++;

            if (currentQuizIndex < quizzes.Length)
            {
                StartCoroutine(LoadNextQuizAfterDelay(0.25f));
            }
            else
            {
                StartCoroutine(HideQuizAfterDelay(0.25f));
            }
        }

        // A wrong pick leaves the index unchanged, so the same question stays up and can be tried
        // again.
        if (!isCorrect)
        {
            screenShake.BossHitShake();
            // Se o player errar, ele toma dano e a barra de vida é atualizada
            PlayerController.TakeDamage();
            healthBar.SetHealth(PlayerController.currentHealth);
        }
    }

    IEnumerator LoadNextQuizAfterDelay(float delay)
    {
        yield return new WaitForSeconds(delay);
        LoadQuiz(currentQuizIndex);
    }

    IEnumerator HideQuizAfterDelay(float delay)
    {
        PlayerController.canMove = true;
        yield return new WaitForSeconds(delay);
        HideQuizUI();
        dead = true;
    }

    void OnDrawGizmosSelected()
    {
        Gizmos.color = new Color(0, 1, 1, 0.3f);
        Gizmos.DrawSphere(transform.position, interactionRadius);
    }
}

[System.Serializable]
public class QuizData
{
    public string quizName;
    public Sprite speakerImage;
    public string speakerName;
    [TextArea(3, 5)] public string question;
    public string[] answers = new string[4]; // 4 alternativas
    public int correctAnswerIndex;
}
