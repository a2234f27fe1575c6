/*
 * Renders the scene at a low fixed height into a point-filtered render texture shown on a quad. It
 * attaches itself and the pixel camera to the main camera, rescales the death screen's score
 * canvas to match and hides two side buttons. Update renders the camera by hand each frame, and
 * testMode skips all setup except fetching the camera.
 */
using UnityEngine;
using UnityEngine.UI;

#pragma warning disable 0618

public class RenderTextureHack : MonoBehaviour
{
    public LayerMask mainCameraMask;
    Camera myCamera;
    public Camera pixelyCamera;
    public MeshRenderer quadRenderer;
    public int height = 225;
    public bool testMode;

    static float canvasScalingMultiplier = .02f;

    void Start()
    {
        myCamera = GetComponent<Camera>();

        if (testMode) return;

        Camera.main.cullingMask = mainCameraMask;
        transform.parent = Camera.main.transform;
        transform.localPosition = Vector3.zero;

        pixelyCamera.transform.parent = transform.parent;
        pixelyCamera.transform.localPosition = Vector3.zero;

        DeathScreen deathScreen = Camera.main.GetComponent<DeathScreen>();
        CanvasScaler scoreCanvasScaler = deathScreen.scoreCanvasObject.GetComponent<CanvasScaler>();
        // For example, height 225 multiplies the reference resolution by 0.02 × 225 = 4.5.
        scoreCanvasScaler.referenceResolution *= canvasScalingMultiplier*height;
        scoreCanvasScaler.GetComponent<Canvas>().worldCamera = myCamera;

        deathScreen.sideButtonsCanvas.transform.Find("Remove Ads Anchor").gameObject.SetActive(false);
        deathScreen.sideButtonsCanvas.transform.Find("More Garriza Anchor").gameObject.SetActive(false);

        float aspectRatio = (float)Screen.width / Screen.height;
        // Width keeps the screen aspect: 1920×1080 at height 225 gives 1.778 × 225 = 400 pixels.
        float width = Mathf.Round(aspectRatio * height);
        myCamera.targetTexture = new RenderTexture((int)width, height, 24);
        myCamera.targetTexture.filterMode = FilterMode.Point;
        quadRenderer.material.SetTexture("_MainTex", myCamera.targetTexture);

        // Widens the quad by the same aspect so the texture's pixels stay square.
        float newScaleX = quadRenderer.transform.localScale.y * aspectRatio;
        quadRenderer.transform.localScale = new Vector3(
            newScaleX,
            quadRenderer.transform.localScale.y,
            quadRenderer.transform.localScale.z);
    }

    void Update()
    {
        myCamera.Render();
    }
}
