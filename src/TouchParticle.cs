/*
 * Moves a set of particle systems to wherever the user touches or left-clicks, playing one while
 * the press lasts and stopping it on release. Screen positions are converted through the Camera on
 * this object, with z then fixed at 100. Each release advances index so the next press uses the
 * next system in the array.
 */
using UnityEngine;

public class TouchParticle : MonoBehaviour
{
    public ParticleSystem[] particles;

    /// <summary>
    /// Slot in particles used by the current press; it wraps back to 0 after the last slot.
    /// </summary>
    private int index;
    
    private bool isParticleMoved;
    private bool isTouched;
    private Vector3 worldPosition = new Vector3();
    private Vector3 oldPosition = new Vector3();
    private bool isStoped = true;

    private void Start()
    {
    }

    private void Update()
    {
        // Play runs at the top of the next Update, after the press has already placed the system
        // at the pointer.
        if(isParticleMoved)
        {
            particles[index].Play();

            isParticleMoved = false;
            isStoped = false;
        }

        foreach (var touch in Input.touches)
        {
            worldPosition = GetComponent<Camera>().ScreenToWorldPoint(touch.position);
            // Overwrites the converted z, so every system sits on the plane z = 100.
            worldPosition.z = 100;

            if (touch.phase == TouchPhase.Began)
            {
                particles[index].transform.position = worldPosition;
                // Only a stopped system is flagged to play; one still playing is just moved.
                if (particles[index].isStopped)
                {
                    isParticleMoved = true;
                }
            }
            else if (touch.phase == TouchPhase.Moved)
            {
                particles[index].transform.position = worldPosition;
            }
            else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
            {
                particles[index].Stop();

                index++;

                // With three systems, index 2 becomes 3 here and wraps to 0.
                if (index >= particles.Length)
                {
                    index = 0;
                }
            }

            isTouched = true;
        }


        worldPosition = GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition);
        worldPosition.z = 100;
        
        if (Input.GetMouseButtonDown(0))
        {
            particles[index].transform.position = worldPosition;
            if (particles[index].isStopped)
            {
                isParticleMoved = true;
            }
        }
        
        if (Input.GetMouseButton(0))
        {
            particles[index].transform.position = worldPosition;
        }

        if (Input.GetMouseButtonUp(0))
        {
            particles[index].Stop();

            index++;
            
            if (index >= particles.Length)
            {
                index = 0;
            }
        }

        // Stops every system once when no touch has been seen and the mouse is up; isStoped keeps
        // this from repeating each frame.
        if (!isTouched && !isStoped && !Input.GetMouseButton(0))
        {
            for (int i = 0; i < particles.Length; i++)
            {
                particles[i].Stop();
            }

            isStoped = true;
        }
    }
}
