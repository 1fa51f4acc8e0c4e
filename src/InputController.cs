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

            // Creates a new empty scene object on every frame with a touch, and that object alone
            // is truthy.
            GameObject hitgameObject = new GameObject();

            // The ray is cast from this object's position toward Vector3.back up to 20 units, not
            // along the camera ray built above.
            if (Physics.Raycast(transform.position, Vector3.back, out hit, 20.0f))
            {
                hitgameObject = hit.collider.gameObject;
                Debug.Log("touched");
            }

            //何かのGameObject上だった？
            if (hitgameObject)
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
