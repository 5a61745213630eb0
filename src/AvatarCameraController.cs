/*
 * Captures a square snapshot of the avatar. The camera renders into its own render texture, a
 * coroutine copies that frame into a Texture2D and hands it to ShareManager, and the texture
 * reference is dropped when play begins.
 */
using UnityEngine;
using System;
using System.Collections;

public class AvatarCameraController : MonoBehaviour
{
    public int resolution;
    Camera avatarCamera;
    public AvatarController mainAvatarController;
    Texture2D avatarTexture;

    void Awake()
    {
        avatarCamera = GetComponent<Camera>();
        // Square target with resolution pixels per side and a 24-bit depth buffer, so the camera
        // draws only into this texture and never to the screen.
        avatarCamera.targetTexture = new RenderTexture(resolution, resolution, 24);
    }

    public Camera SetupCamera(float size = 100) {
        Vector3 v = mainAvatarController.transform.position;
        gameObject.SetActive(true);
        v.z = avatarCamera.transform.position.z;
        avatarCamera.transform.position = v;
        // orthographicSize is half the view height, so the default size of 100 frames 100 world
        // units vertically around the avatar.
        avatarCamera.orthographicSize = size / 2;
        return avatarCamera;
    }

    public IEnumerator SendTexture(Action postAction = null)
    {
        SetupCamera();
        mainAvatarController.SetAvatar(false);
        // Waiting for the end of the frame lets the camera finish drawing into its target before
        // ReadPixels copies from the active render texture.
        yield return new WaitForEndOfFrame();
        RenderTexture.active = avatarCamera.targetTexture;
        avatarTexture = new Texture2D(resolution, resolution, TextureFormat.RGB24, false);
        avatarTexture.ReadPixels(new Rect(0.0f, 0.0f, resolution, resolution), 0, 0);
        avatarTexture.Apply();
        Singleton<ShareManager>.Instance.avatarTexture = avatarTexture;
        gameObject.SetActive(false);
        if (postAction != null)
            postAction();
    }

    public void OnPlay()
    {
        avatarTexture = null;
        Resources.UnloadUnusedAssets();
    }

    // Subscribed for the component's life, not while enabled: the object is switched off after
    // each capture, and OnPlay must still release it.
    void Start()
    {
        GameManager.onPlay += OnPlay;
    }

    void OnDestroy()
    {
        GameManager.onPlay -= OnPlay;
    }
}
