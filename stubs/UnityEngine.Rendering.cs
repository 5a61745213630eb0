// Stand-in for UnityEngine's rendering types (no renderer, no device): Camera, textures, Sprite,
// SpriteRenderer and Animator only hold the values the game sets; textures stay blank.
namespace UnityEngine
{
	public enum TextureFormat
	{
		RGB24 = 3,
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }

		public virtual int height { get; set; }
	}

	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth)
		{
			this.width = width;
			this.height = height;
		}

		public static RenderTexture active { get; set; }
	}

	public sealed class Texture2D : Texture
	{
		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
		{
			this.width = width;
			this.height = height;
		}

		public void ReadPixels(Rect source, int destX, int destY) { }

		public void Apply() { }
	}

	// A blank placeholder image; Resources names it after its file.
	public sealed class Sprite : Object
	{
		internal Sprite(string name) { this.name = name; }
	}

	public sealed class Camera : Behaviour
	{
		public float orthographicSize { get; set; } = 5f;

		public RenderTexture targetTexture { get; set; }

		public void Render() { }
	}

	public class Renderer : Component { }

	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }

		public Color color { get; set; } = Color.white;
	}

	public class Animator : Behaviour
	{
		public string currentState;

		public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) { currentState = stateName; }
	}
}
