using UnityEngine;

/// <summary>
/// Script do NPC Renata - Atendente do bar Cambalache
/// </summary>
public class NPC_Renata : NPC, ITalkable
{
    [Header("Referências essênciais")]
    [Tooltip("Dialoguemessage contém a fala e DialogueController é o GameObject que contém DialogueController.cs")]
    [SerializeField] private DialogueMessage _dialogueMessage;
    [SerializeField] private DialogueController _dialogueController;

    private void Start()
    {
    }
    public override bool Interact()
    {
        Talk(_dialogueMessage);
        return true;

    }

    /// <summary>
    /// Essa é a função de Talk que o NPC dá quando interaje. Recebe um dialogueMessage para ser usado no DisplayNextParagraph do DialogueController
    /// </summary>
    /// <param name="dialogueMessage">o parametro é a mensagem que será exibida na GUI</param>
    public bool Talk(DialogueMessage dialogueMessage)
    {
        _dialogueController.DisplayNextParagraph(dialogueMessage);
        return true;
    }

}
