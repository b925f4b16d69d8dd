using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the Text of this object in the chosen language. The key is the English text: the one the
/// Text starts with, or the one a script writes into it before calling updateText.
/// </summary>
public class LocalizedText : MonoBehaviour
{
    private string key;
    private string shownText;

    private void OnEnable()
    {
        LocalizationManager.languageChanged += updateText;
        updateText();
    }

    private void OnDisable()
    {
        LocalizationManager.languageChanged -= updateText;
    }

    public void updateText()
    {
        Text text = GetComponent<Text>();
        // A text other than the one shown last was written by a script: it is the new key.
        if (text.text != shownText)
        {
            key = text.text;
        }
        shownText = text.text = LocalizationManager.GetLocalizedValue(key);
    }
}
