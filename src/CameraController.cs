using UnityEngine;

public class CameraController : MonoBehaviour
{
    public float targetWidth = 1920f;
    public float targetHeight = 1080f;
    public float pixelsPerUnit = 100f;

    void Start()
    {
        // Hitung aspek rasio game dan aspek rasio sebenarnya
        float targetAspect = targetWidth / targetHeight;
        float windowAspect = (float)Screen.width / Screen.height;
        // Ratio of window shape to the 16:9 target. A 4:3 window gives 1.333 / 1.778 = 0.75, so
        // the viewport is 75% tall with y = 0.125.
        float scaleHeight = windowAspect / targetAspect;

        Camera camera = GetComponent<Camera>();

        // Jika scaleHeight < 1, artinya layar terlalu tinggi -> bikin letterboxing di atas dan bawah
        if (scaleHeight < 1.0f)
        {
            Rect rect = camera.rect;
            rect.width = 1.0f;
            rect.height = scaleHeight;
            rect.x = 0;
            rect.y = (1.0f - scaleHeight) / 2.0f;
            camera.rect = rect;
        }
        else
        {
            // Jika scaleHeight >= 1, artinya layar terlalu lebar -> bikin letterboxing di kiri dan kanan
            float scaleWidth = 1.0f / scaleHeight;
            // A 21:9 window gives 2.333 / 1.778 = 1.3125, so the width becomes 0.762 and x becomes
            // 0.119 to centre it.
            Rect rect = camera.rect;
            rect.width = scaleWidth;
            rect.height = 1.0f;
            rect.x = (1.0f - scaleWidth) / 2.0f;
            rect.y = 0;
            camera.rect = rect;
        }
    }
}
