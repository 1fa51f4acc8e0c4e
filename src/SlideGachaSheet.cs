/*
 * Moves the HorizontalScrollSnap to its next screen every three seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

public class SlideGachaSheet : MonoBehaviour
{
    private float timer = 0;
    HorizontalScrollSnap snap;
    GameObject scrollContent;

    // Start is called before the first frame update
    void Start()
    {
        scrollContent = GameObject.Find("BannerContent");
        snap = gameObject.GetComponent<HorizontalScrollSnap>();
        // The timer also resets whenever a snap ends, so a manual swipe restarts the three-second
        // wait.
        snap.onEndSnap = OnEndSnap;
        timer = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Frame time adds up until it passes three seconds, then resets to zero.
        timer += Time.deltaTime;
        if (timer > 3)
        {
            timer = 0;
            Slide();
        }
    }

    private void Slide() {
        
        snap.NextScreen();
    }

    private void OnEndSnap(int screen)
    {
        timer = 0;
    }
}
