/// <summary>
/// Quem fala com o pedro: recebe o DialogueMessage que vai pro DialogueController.
/// </summary>
public interface ITalkable
{
    bool Talk(DialogueMessage dialogueMessage);
}
