using UnityEngine;

/// <summary>
/// Add this script to a label to make it support multiple languages.
/// </summary>

[RequireComponent(typeof(UIPopupList))]
[AddComponentMenu("NGUI/Interaction/Language Selection")]
public class LanguageSelection : MonoBehaviour
{
    UIPopupList mList;

    /// <summary>
    /// Initialize the language popup list.
    /// </summary>

    void Start()
    {
        mList = GetComponent<UIPopupList>();

        // With no known languages, the popup keeps its existing items and value.
        if (Localization.knownLanguages != null)
        {
            mList.items.Clear();

            for (int i = 0, imax = Localization.knownLanguages.Length; i < imax; ++i)
            {
                mList.items.Add(Localization.knownLanguages[i]);
            }

            // Set after filling the items so the active language shows as selected.
            mList.value = Localization.language;
        }

        EventDelegate.Add(mList.onChange, OnChange);
    }

    /// <summary>
    /// Language selection has changed.
    /// </summary>

    void OnChange()
    {
        // UIPopupList.current is the list that raised this change.
        Localization.language = UIPopupList.current.value;
    }
}
