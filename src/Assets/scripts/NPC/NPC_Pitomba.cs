using System;
using UnityEngine;

/// <summary>
/// Script do NPC padrão 
/// </summary>
public class NPC_Pitomba : NPC, ITalkable
{
    [Header("Dialogue Message Game Object reference")]
    [Tooltip("O campo recebe uma referência do ScriptableObject DialogueMessage que contém a fala a informações do ator.")]
    [SerializeField] private DialogueMessage _dialogueMessage;

    [Header("Dialogue Controller Game Object reference")]
    [Tooltip("O campo recebe uma referência do GameOBject que contém o Dialogue controller na cena.")]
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
