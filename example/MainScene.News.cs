using UnityEngine;

public static partial class MainScene
{
	/// <summary>
	/// The news list in the news panel, built from the "Article" prefab, and the new-news
	/// indicators on the news buttons of the main menu and the button panel. The controller sits
	/// on the canvas, as on a panel that only slides away, so the indicators follow every config
	/// load while the news panel is closed.
	/// </summary>
	static partial void BuildNews()
	{
		GameObject article = Ui.Prefab("Article");
		Ui.Fill(article.AddComponent<Article>());
		Resources.Register("Article", article);

		NewsController news = Ui.Add<NewsController>(canvas, "NewsController");
		news.articleRoot = Ui.Child(backButton.newsPanel.transform, "Articles");
		news.indicator1 = Ui.Child(Ui.Child(backButton.mainmenuPanel.transform, "NewsButton").transform, "NewIndicator", false);
		Transform buttons = canvas.gameObject.GetComponentInChildren<ButtonPanelController>(true).buttonPanel.transform;
		news.indicator2 = Ui.Child(Ui.Child(buttons, "NewsButton").transform, "NewIndicator", false);
	}
}
