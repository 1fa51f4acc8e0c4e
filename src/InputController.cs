using UnityEngine;

public class InputController : MonoBehaviour {

	void Start () {}
	
	void Update ()
	{
        // Only the first touch is handled.
        if (Input.touchCount > 0)
        {
            //タッチされてますよ
            Touch t = Input.GetTouch(0);
            RaycastHit hit = new RaycastHit();
            Ray ray = Camera.main.ScreenPointToRay(t.position);

            // Holds the object under the touch, if any.
            GameObject hitgameObject = null;

            // The ray is cast along the camera ray built above, up to 20 units.
            if (Physics.Raycast(ray, out hit, 20.0f))
            {
                hitgameObject = hit.collider.gameObject;
                Debug.Log("touched");
            }

            //何かのGameObject上だった？
            if (hitgameObject == null)
            {
                return;
            }

            if (t.phase == TouchPhase.Began)
            {
                hitgameObject.SendMessage("OnMouseDown");
                //クリック
            }
            else if (t.phase == TouchPhase.Moved)
            {
                hitgameObject.SendMessage("OnMouseDrag");
                //ドラッグ
            }
        }
    }
}
