/*
 * The first Launch records the click in the saved GameManager model and shows an interstitial ad;
 * every later call opens an external link instead.
 */
using UnityEngine;

public class DougController : MonoBehaviour {

    public DougController()
    {
    }

    public void Launch()
    {
        if (Singleton<GameManager>.Instance.model.didClickDougFirst)
        {
            Application.OpenURL("http://m.me/hexariogame");
        }
        else
        {
            Singleton<GameManager>.Instance.model.didClickDougFirst = true;
            Singleton<GameManager>.Instance.Save();
            Singleton<AdsManager>.Instance.ShowInterstitial(AdInterstitialEventType.Chatbot, false);
        }
    }
}
