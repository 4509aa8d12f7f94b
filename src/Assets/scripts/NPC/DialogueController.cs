/*
 * Steps through a DialogueMessage one paragraph per call. A call with an empty queue loads every
 * paragraph, sets the name and portrait, shows the panel and freezes the player, and later calls
 * dequeue the next paragraph. For two paragraphs: call one shows the first, call two shows the
 * second and sets conversationEnded, and call three hides the panel, restores movement and clears
 * the flag so the next call starts over.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
public class DialogueController : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI NPCNameText;
    [SerializeField] private TextMeshProUGUI NPCDialogueText;
    [SerializeField] private Image NPCPortrait;

    private Queue<string> paragraphs = new Queue<string>();
    private bool conversationEnded;

    private string _currentParagraph;
    public void DisplayNextParagraph(DialogueMessage dialogueMessage)
    {
        // An empty queue means either no conversation is running or the last paragraph was already
        // shown, and conversationEnded tells these apart.
        if (paragraphs.Count == 0)
        {
            if (!conversationEnded)
            {
                StartConversation(dialogueMessage);
            }
            // This is checked again after StartConversation, which sets the flag to false, so a
            // fresh start falls through to the dequeue.
            if(conversationEnded){
                PlayerController.canMove = true;
                EndConversation();
                conversationEnded = false;
                return;
            }
            
        }

        _currentParagraph = paragraphs.Dequeue();
        NPCDialogueText.text = _currentParagraph;

        if (paragraphs.Count == 0)
        { 
            conversationEnded = true;
        }
    }
    bool StartConversation(DialogueMessage dialogueMessage)
    {
        PlayerController.canMove = false;
        ChangePortrait(dialogueMessage.speakerPortrait);
        if(!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
        NPCNameText.text = dialogueMessage.speakerName;

        for (int i = 0; i < dialogueMessage.paragraphs.Length; i++)
        {
            paragraphs.Enqueue(dialogueMessage.paragraphs[i]);
        }
        conversationEnded = false;
        return true;
    }
    bool EndConversation()
    {
        if(gameObject.activeSelf)
        {
            gameObject.SetActive(false);
        }
        conversationEnded = true;
        return conversationEnded;
    }
    public void ChangePortrait(Sprite newSprite)
    {
        if(NPCPortrait != null)
        {
            NPCPortrait.sprite = newSprite;
        }
        else
        {
            Debug.LogError("PortraitRenderer is not assigned!");
        }
    }


}
