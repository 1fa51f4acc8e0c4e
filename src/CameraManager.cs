/*
 * Extends AspectCamera with an orthographic-size scale. calcCameraSizeRatio returns height times 9
 * over width times 16, using the BaseAspect sizes when the screen is wider than the base. Example:
 * base 5x8 on a landscape screen gives 72/80 = 0.9.
 */
using UnityEngine;

public class CameraManager : AspectCamera
{
    private const float basicScreenWidth = 9f;
    private const float basicScreenHeight = 16f;

    private float cameraSize;

    public override void Start()
    {
        base.Start();
    }

    private void adjustCameraSize()
    {
        _camera.orthographicSize = cameraSize * calcCameraSizeRatio(Screen.width, Screen.height);

        float yPosition = transform.position.y + (cameraSize - _camera.orthographicSize);
    }

    private float calcCameraSizeRatio(float tmpX, float tmpY)
    {
        if ((BaseAspect.y / BaseAspect.x) > tmpY / tmpX)
        {
            tmpY = BaseAspect.y;
            tmpX = BaseAspect.x;
        }
        return (tmpY * basicScreenWidth / (tmpX * basicScreenHeight));
    }
}
