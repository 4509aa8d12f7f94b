/*
 * Dialogue asset holding text plus up to four answer options, each linking to a following node.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Dialogue/Dialogue Node")]
public class DialogueNode : ScriptableObject
{
    [TextArea(3, 5)] public string content;
    [System.Serializable]
    public class Option
    {
        public string text;           
        public DialogueNode nextDialogue; 
    }
    public Option[] options = new Option[4];
}
