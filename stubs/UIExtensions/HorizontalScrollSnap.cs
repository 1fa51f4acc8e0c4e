// Stand-in for UI Extensions' HorizontalScrollSnap: keeps the current screen; moving to a screen snaps at once and calls onEndSnap with it.
namespace UnityEngine.UI.Extensions
{
    public class HorizontalScrollSnap : MonoBehaviour
    {
        public delegate void OnEndSnapCallback(int screen);

        public OnEndSnapCallback onEndSnap;
        public int StartingScreen;
        public float transitionSpeed = 7.5f;
        public bool UseFastSwipe;
        public int FastSwipeThreshold = 100;

        public int CurrentPage { get; private set; }

        private void Start()
        {
            CurrentPage = StartingScreen;
        }

        public void GoToScreen(int screen)
        {
            CurrentPage = screen;
            if (onEndSnap != null) onEndSnap(screen);
        }

        public void NextScreen()
        {
            GoToScreen(CurrentPage + 1);
        }

        // Lays out the screens; nothing is laid out here.
        public void UpdateChildPositions()
        {
        }
    }
}
