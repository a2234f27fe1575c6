/*
 * Lets other code replace the string shown by the given UI Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class AppearingText : MonoBehaviour
{
    public Text text;

    public void ChangeText(string newText)
    {
        text.text = newText;
    }
}
