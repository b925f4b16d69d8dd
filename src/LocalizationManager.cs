using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Languages: each is a file in Resources (a list of key/value items, the key being the English
/// text). The chosen file is kept in PlayerPrefs; texts look their key up in it. The language
/// choice opens by itself until a language has been chosen.
/// </summary>
public class LocalizationManager : MonoBehaviour
{
    private const string languageFile = "LanguageFile";
    private const string defaultLanguageFile = "English";

    public static LocalizationManager instance;
    /// <summary>Raised when another language is loaded, so the texts showing redraw.</summary>
    public static event System.Action languageChanged;

    private static Dictionary<string, string> localizedText;
    private static string loadedFile;

    [Header("GameObjects")]
    public GameObject languageDialogue;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        if (PlayerPrefs.GetInt(GameConstants.isLanguageSelected, 0) == 0)
        {
            openLanguageDialogue();
        }
    }

    /// <summary>
    /// Opens the language choice.
    /// </summary>
    public void openLanguageDialogue()
    {
        SoundManager._instance.popUpSound(1f);
        languageDialogue.transform.parent.gameObject.SetActive(true);
        languageDialogue.SetActive(true);
        languageDialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(() =>
        {
            languageDialogue.transform.DOScale(Vector3.one, 0.2f);
        });
    }

    /// <summary>
    /// Makes the file the language, closes the choice and redraws the texts.
    /// </summary>
    public void LoadLocalizedText(string fileName)
    {
        SoundManager._instance.buttonSound(1f);
        PlayerPrefs.SetString(languageFile, fileName);
        PlayerPrefs.SetInt(GameConstants.isLanguageSelected, 1);
        languageDialogue.transform.parent.gameObject.SetActive(false);
        languageDialogue.SetActive(false);
        if (languageChanged != null)
        {
            languageChanged();
        }
    }

    /// <summary>
    /// The text of the key in the chosen language; a key the file lacks stays as it is.
    /// </summary>
    public static string GetLocalizedValue(string key)
    {
        string fileName = PlayerPrefs.GetString(languageFile, defaultLanguageFile);
        if (fileName != loadedFile)
        {
            localizedText = new Dictionary<string, string>();
            foreach (LocalizationItem item in JsonUtility.FromJson<LocalizationData>(Resources.Load<TextAsset>(fileName).text).items)
            {
                localizedText[item.key] = item.value;
            }
            loadedFile = fileName;
        }
        string value;
        return localizedText.TryGetValue(key, out value) ? value : key;
    }
}

[System.Serializable]
public class LocalizationData
{
    public LocalizationItem[] items;
}

[System.Serializable]
public class LocalizationItem
{
    public string key;
    public string value;
}
