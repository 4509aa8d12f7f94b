/*
 * Shows a branching dialogue tree. StartDialogue puts a node's content on the panel and maps each
 * of its options to one of up to four buttons, which can also be picked with keys 1 to 4. Picking
 * an option either starts that option's nextDialogue node or, when it has none, closes the panel
 * and clears the current node.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class QuizManager: MonoBehaviour
{
    [Header("UI References")]
    public TextMeshProUGUI dialogueText;     
    public Button[] optionButtons = new Button[4];
    public GameObject dialoguePanel;         
    private HealthBar healthbar;
    private DialogueNode currentDialogue;

    void Start()
    {
        healthbar = GetComponent<HealthBar>();
        // Esconde os botões de opção inicialmente
        foreach (Button button in optionButtons)
        {
            button.gameObject.SetActive(false);
        }
        dialoguePanel.SetActive(false);
    }

    public void StartDialogue(DialogueNode dialogue)
    {
        currentDialogue = dialogue;
        dialoguePanel.SetActive(true);
        dialogueText.text = dialogue.content;

        ShowOptions();
        Debug.Log("start dialogue");
    }

    private void ShowOptions()
    {
        for (int i = 0; i < optionButtons.Length; i++)
        {
            if (i < currentDialogue.options.Length)
            {
                optionButtons[i].gameObject.SetActive(true);
                optionButtons[i].GetComponentInChildren<TextMeshProUGUI>().text = 
                    $"{i + 1}. {currentDialogue.options[i].text}";

                // Clearing listeners first keeps repeated calls from stacking handlers, which
                // would make one click run SelectOption several times.
                optionButtons[i].onClick.RemoveAllListeners();
                int index = i;
                optionButtons[i].onClick.AddListener(() => SelectOption(index));
            }
            else
            {
                optionButtons[i].gameObject.SetActive(false);
            }
        }
    }

    private void SelectOption(int optionIndex)
    {
        // Keys 1 to 4 reach this even when no node is active or the node has fewer options, so
        // both cases are ignored here; e.g. key 4 on a two-option node does nothing.
        if (currentDialogue != null && optionIndex < currentDialogue.options.Length)
        {
            // Continua a conversa se houver um próximo diálogo definido
            if (currentDialogue.options[optionIndex].nextDialogue != null)
            {
                StartDialogue(currentDialogue.options[optionIndex].nextDialogue);
            }
            else
            {
                EndDialogue();
                Debug.Log("Right Answer");
            }
        }
    }

    public void EndDialogue()
    {
        dialoguePanel.SetActive(false);
        // Nulling the node makes later key presses fall through the guard in SelectOption.
        currentDialogue = null;
    }

    private void Update()
    {
        // Seleção de opção via teclado numérico
        if (Input.GetKeyDown(KeyCode.Alpha1)) SelectOption(0);
        if (Input.GetKeyDown(KeyCode.Alpha2)) SelectOption(1);
        if (Input.GetKeyDown(KeyCode.Alpha3)) SelectOption(2);
        if (Input.GetKeyDown(KeyCode.Alpha4)) SelectOption(3);
    }

}
