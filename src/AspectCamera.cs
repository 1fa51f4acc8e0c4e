/*
 * Keeps a camera's view at the BaseAspect width-to-height ratio. On screens that are wider than
 * that ratio, it narrows and centres the camera rect; otherwise the camera fills the screen.
 * Update rebuilds the rect only when the camera aspect differs from the ratio stored in Start.
 */
using UnityEngine;

[ExecuteInEditMode]
public class AspectCamera : MonoBehaviour
{
    public Vector2 BaseAspect = new Vector2(5f, 8f);
    public Camera _camera;
    private float aspectRate;

    public virtual void Start()
    {
        aspectRate = BaseAspect.x / BaseAspect.y;

        _camera = camera;
        UpdateScreenRate();
    }

    private void UpdateScreenRate()
    {
        //  基準と実機との比率
        float baseBaspect = BaseAspect.y / BaseAspect.x;
        float screenBaspect = (Screen.height / (float)Screen.width);

        if (baseBaspect > screenBaspect)
        {
            //  カメラを縦でいっぱいにする
            float ratio = screenBaspect / baseBaspect;
            _camera.rect = new Rect((1 - ratio) * 0.5f, 0, ratio, 1);
        }
        else
        {
            //  カメラを横でいっぱいにする
            _camera.rect = new Rect(0, 0, 1, 1);
        }
    }

    //---------------------------------------------
    //  比率が変わったかチェック
    //---------------------------------------------
    private bool IsChangeAspect()
    {
        return _camera.aspect == aspectRate;
    }

    private void Update()
    {
        if (IsChangeAspect() == true)
        {
            return;
        }

        //  アスペクト比を修正
        UpdateScreenRate();
        // ResetAspect makes the aspect follow the new rect. After narrowing, the aspect equals
        // aspectRate, so later frames return early.
        _camera.ResetAspect();
    }
}
