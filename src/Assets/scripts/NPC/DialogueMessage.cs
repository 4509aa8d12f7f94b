using UnityEngine;

[CreateAssetMenu(menuName = "Dialogue/New dialogue container")]
public class DialogueMessage : ScriptableObject
{
    /// <summary>
    /// Contém a sprite que representa o rosto do NPC na GUI
    /// </summary>
    [Header("Speaker Portrait")]
    [Tooltip("Insira a Sprite do retrato do NPC")]
    [SerializeField]
    public Sprite speakerPortrait;

    [Header("Speaker Name")]
    /// <summary>
    /// Declaração da string com o nome do NPC que será exibido na GUI
    /// </summary>
    public string speakerName;

    [Header("Falas")]
    [Tooltip("Insira aqui as falas do NPC. Cada paragrafo representa um painel na GUI")]
    [TextArea(3, 10)]
    public string[] paragraphs;
}
