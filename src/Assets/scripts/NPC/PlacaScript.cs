using UnityEngine;

/// <summary>
/// Script administrador da placa de aviso.
/// </summary>
public class PlacaScript : NPC, Iinteractable, ITalkable
{
    [Header ("Dialogue Message Game Object reference")]
    [Tooltip("O campo recebe uma referência do ScriptableObject DialogueMessage que contém a fala a informações do ator.")]
    [SerializeField] private DialogueMessage _dialogueMessage;

    [Header ("Dialogue Controller Game Object reference")]
    [Tooltip("O campo recebe uma referência do GameOBject que contém o Dialogue controller na cena.")]
    [SerializeField] private DialogueController _dialogueController;

    private void Start()
    {
    }
    /// <summary>
    /// Chama a função Talk da própria classe que recebe um DialogueMessage
    /// </summary>
    /// <returns>Retorna true se a interação rolar</returns>
    public override bool Interact()
    {
        Talk(_dialogueMessage);
        return true;
    }  
    /// <summary>
    /// Pede uma referência de DialogueMessage para chamar a função DisplayNextParagraph do DialogueController.
    /// </summary>
    /// <param name="dialogueMessage"> Recebe um dialogueMessage que vai definir a fala do NPC. Usado na função Interact da própria classe.</param>
    /// <returns>Sempre retorna true pq a interação vai rolar, uai.</returns>
    public bool Talk(DialogueMessage dialogueMessage)
    {
        _dialogueController.DisplayNextParagraph(dialogueMessage);
        return true;
    }
}
