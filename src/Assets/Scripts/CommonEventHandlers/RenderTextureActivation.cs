/*
 * At start, sets the main camera's culling mask and parents the extra camera to it at zero local
 * offset.
 */
using UnityEngine;

public class RenderTextureActivation : MonoBehaviour
{
    public LayerMask mainCameraMask;
    public Camera hackCamera;

    void Start()
    {
        Camera.main.cullingMask = mainCameraMask;
        hackCamera.transform.parent = Camera.main.transform;
        hackCamera.transform.localPosition = Vector3.zero;
    }

    void Update()
    {
    }
}
