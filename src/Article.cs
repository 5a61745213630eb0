/*
 * Binds an article's date, title, message and link label to UI Text components, so each string
 * property reads and writes the shown text directly, and opens the article's link on request.
 */
using UnityEngine;
using UnityEngine.UI;

public class Article : MonoBehaviour
{
    public Text postDateTM;
    public Text titleTM;
    public Text messageTM;
    public string url;
    public Text urlTextTM;

    public string date {
        get { return postDateTM.text; }
        set { postDateTM.text = value; }
    }

    public string title {
        get { return titleTM.text; }
        set { titleTM.text = value; }
    }

    public string message {
        get { return messageTM.text; }
        set { messageTM.text = value; }
    }

    public string urlText {
        get { return urlTextTM.text; }
        set { urlTextTM.text = value; }
    }

    /// <summary>
    /// Passes url to Application.OpenURL, and skips the call when url.IsNullOrEmpty() is true.
    /// </summary>
    public void OpenURL() {
        if (!url.IsNullOrEmpty()) {
            Application.OpenURL(url);
        }
    }
}
