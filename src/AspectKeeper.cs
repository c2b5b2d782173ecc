/*
 * Each frame, even in the editor, shrinks the camera viewport to the aspectVec ratio and centres
 * it, leaving bars on the too-wide or too-tall sides.
 */
using UnityEngine;

[ExecuteAlways]
public class AspectKeeper : MonoBehaviour
{
    [SerializeField] private Camera targetCamera = default;
    [SerializeField] private Vector2 aspectVec;

    private void Update()
    {
        float screenAspect = (float)Screen.width / Screen.height;
        // Example: 16:9 wanted on a 4:3 screen gives 1.778 / 1.333 = 1.333, so the height becomes
        // 0.75 and y becomes 0.125.
        float targetAspect = (aspectVec.x / aspectVec.y) / screenAspect;
        Rect rect = new Rect(0f, 0f, 1f, 1f);
        if (targetAspect < 1f)
        {
            // 横の方が大きすぎる場合
            rect.width = targetAspect;
            rect.x = 0.5f - rect.width * 0.5f;
        }
        else
        {
            // 縦の方が大きすぎる場合
            rect.height = 1f / targetAspect;
            rect.y = 0.5f - rect.height * 0.5f;
        }
        targetCamera.rect = rect;
    }
}
