/*
 * Renders a square top-down snapshot through an orthographic camera and copies it into a readable
 * texture. SetupMapCamera must run first to aim and size the camera and place the overlay;
 * GetMapTexture then reads the pixels and switches the camera object and overlay off. OnPlay drops
 * the reference to the last snapshot.
 */
using UnityEngine;

public class MapCameraController : MonoBehaviour {
// INSTANCE
	private Camera mapCamera;
	public RectTransform mapOverlay;
	private Texture2D mapTexture;
// PUBLIC
	public static readonly int resolution = 1024;
	public static readonly int resizeResolution = 1024;

// FUNCTIONS
	void Awake() {
		mapCamera = GetComponent<Camera>();
		mapCamera.targetTexture =  new RenderTexture(resolution, resolution, 24);
	}

	private void SetupMapOverlay() {
		mapOverlay.gameObject.SetActive(true);
		Vector3 pos = mapCamera.transform.position;
		pos.z = 0f;
		mapOverlay.position = pos;
		// Scales the overlay so 1024 pixels span the visible height: orthographic size 10 shows 20
		// units, giving 20/1024, about 0.0195 per pixel.
		float scale = mapCamera.orthographicSize * 2f / resolution;
		mapOverlay.localScale = new Vector3(scale, scale, 1f);
	}

	public Camera SetupMapCamera(Vector3 center, float size, float buffer = 1.1f) {
		gameObject.SetActive(true);
		center.z = mapCamera.transform.position.z;
		mapCamera.transform.position = center;
		// Orthographic size is half the view height, so size 20 with buffer 1.1 gives 11, showing
		// 22 units with a margin.
		mapCamera.orthographicSize = (size * 0.5f) * buffer;
		SetupMapOverlay();
		return mapCamera;
	}

	public Texture2D GetMapTexture() {
		mapCamera.Render();
		// ReadPixels copies from the active render texture, so the camera's target must be made
		// active before reading.
		RenderTexture.active = mapCamera.targetTexture;
		mapTexture = new Texture2D(resolution, resolution, TextureFormat.RGB24, false);
		mapTexture.ReadPixels(new Rect(0f, 0f, resolution, resolution), 0, 0);
		mapTexture.Apply();
		gameObject.SetActive(false);
		mapOverlay.gameObject.SetActive(false);
		return mapTexture;
	}

	public void OnPlay() {
		mapTexture = null;
		Resources.UnloadUnusedAssets();
	}

	// Subscribed for the component's life, not while enabled: the object is switched off after
	// each snapshot, and OnPlay must still release it.
	private void Start() {
		GameManager.onPlay += OnPlay;
	}

	private void OnDestroy() {
		GameManager.onPlay -= OnPlay;
	}
}
