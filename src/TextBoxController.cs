/*
 * Inspector context-menu entries send sendMessege to the TextBox; the English entry also passes
 * LINE_CHANGE_TYPE.WORD.
 */
using UnityEngine;

public class TextBoxController : MonoBehaviour
{
    public TextBox textBox;

    [ContextMenuItem("SEND TEXT JP", "sendText_JP")]
    [ContextMenuItem("SEND TEXT EN", "sendText_EN")]
    public string sendMessege = "mogemoge";

    public void sendText_JP()
    {
        textBox.draw(sendMessege);
    }

    public void sendText_EN()
    {
        textBox.draw(sendMessege, LINE_CHANGE_TYPE.WORD);
    }
}
