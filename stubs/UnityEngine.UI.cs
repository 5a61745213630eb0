// Stand-in for UnityEngine.UI (Unity's uGUI, no renderer): plain MonoBehaviours holding the values
// the game sets. Adding one to a GameObject gives it a RectTransform, as in Unity.
namespace UnityEngine.UI
{
	public abstract class Graphic : MonoBehaviour
	{
		public virtual Color color { get; set; } = Color.white;
	}

	public class Image : Graphic
	{
		public Sprite sprite { get; set; }

		public float fillAmount { get; set; } = 1f;
	}

	public class Text : Graphic
	{
		public virtual string text { get; set; } = "";
	}

	public class Selectable : MonoBehaviour { }

	public class Button : Selectable { }

	public class Dropdown : Selectable
	{
		public Text captionText { get; set; }
	}
}
