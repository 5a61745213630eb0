/*
 * Builds the news list from the configuration: each rebuild destroys the existing article objects
 * and creates one Article prefab per configured item, or one apology article when there is no
 * news. Two indicators show whether unread news exists. Rebuilds happen on start, when the
 * configuration reloads while enabled, and from Update while the list is visible and unread news
 * exists.
 */
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;

public class NewsController : MonoBehaviour {
	public GameObject articleRoot;
	public GameObject indicator1;
	public GameObject indicator2;

	void Start() {
		LoadNews();
	}

	public void OpenURL() {

	}

	private void LoadNews() {
		foreach (Transform item in articleRoot.transform) {
			// Destroy takes effect at the end of the frame, so the old articles are still children
			// while the new ones are added in this call.
			Destroy(item.gameObject);
		}

		if (Singleton<ConfigManager>.Instance.HasNews()) {
			foreach (ConfigNews item in Singleton<ConfigManager>.Instance.model.news) {
				GameObject article = Instantiate(Resources.Load("Article"), Vector3.zero, Quaternion.identity) as GameObject;
				Article articleData = article.GetComponent<Article>();
				article.transform.SetParent(articleRoot.transform, false);
				articleData.date = item.postDate;
				articleData.title = item.title;
				articleData.message = item.message;
				// A link is set only when both its address and its label are non-empty; otherwise
				// this code leaves the article's link fields unset.
				if (!item.url.IsNullOrEmpty() && !item.urlText.IsNullOrEmpty()) {
					articleData.url = item.url;
					articleData.urlText = item.urlText;
				}
			}
		} else {
			GameObject article = Instantiate(Resources.Load("Article"), Vector3.zero, Quaternion.identity) as GameObject;
			Article articleData = article.GetComponent<Article>();
			article.transform.SetParent(articleRoot.transform, false);
			articleData.message = "Sorry, unable to load news.";
		}

		if (Singleton<ConfigManager>.Instance.HasMoreNews()) {
			indicator1.SetActive(true);
			indicator2.SetActive(true);
		} else {
			indicator1.SetActive(false);
			indicator2.SetActive(false);
		}
	}

	/// <summary>
	/// News on screen counts as read: the latest post date is saved, and the rebuild turns the
	/// indicators off.
	/// </summary>
	void Update() {
		if (articleRoot.activeInHierarchy && Singleton<ConfigManager>.Instance.HasMoreNews()) {
			Singleton<GameManager>.Instance.model.lastNewsRead = Singleton<ConfigManager>.Instance.GetLatestNewsDate();
			Singleton<GameManager>.Instance.Save();
			LoadNews();
		}
	}

	private void OnConfigLoaded() {
		LoadNews();
	}

	private void OnEnable() {
		ConfigManager.onConfigLoaded += OnConfigLoaded;
	}

	private void OnDisable() {
		ConfigManager.onConfigLoaded -= OnConfigLoaded;
	}
}
