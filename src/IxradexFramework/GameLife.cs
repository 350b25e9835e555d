using System;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace IxradexFramework
{
    /// <summary>
    /// The application's life between screens: loads screens by their build index, gives the phone's
    /// back key (Escape) to the screen in front, and knows when a screen is loading
    /// (from GoToScreen until the new screen reports OnScreenLoaded).
    /// </summary>
    public class GameLife
    {
        private Action _onBackPress;
        private bool _screenLoading;
        private Texture2D _loadingScreen;

        /// <summary>Once per run: the image shown while a screen loads (a Resources path).</summary>
        public void Init(string loadingScreenPath)
        {
            _loadingScreen = Resources.Load(loadingScreenPath, typeof(Texture2D)) as Texture2D;
        }

        /// <summary>Called from every screen's Awake: the screen's handler of the back key.</summary>
        public void ScreenInit(Action onBackPress)
        {
            _onBackPress = onBackPress;
        }

        /// <summary>Loads screen screenIndex (0 menu, 1 story, 2 level); it replaces the current one at the end of the frame.</summary>
        public void GoToScreen(int screenIndex)
        {
            _onBackPress = null;
            _screenLoading = true;
            SceneManager.LoadScene(screenIndex);
        }

        /// <summary>Called at the end of every screen's Start: the screen is ready.</summary>
        public void OnScreenLoaded()
        {
            _screenLoading = false;
        }

        /// <summary>Every frame: a back key press goes to the screen in front (none while a screen is loading).</summary>
        public void Update(float elapsed)
        {
            if (_screenLoading)
            {
                return;
            }

            if (_onBackPress != null && Input.GetKeyDown(KeyCode.Escape))
            {
                _onBackPress();
            }
        }

        public void OnApplicationPause(bool pausing)
        {
            Debug.Log(pausing ? "GameLife: application paused" : "GameLife: application resumed");
        }

        /// <summary>
        /// Unity's immediate-mode GUI pass. In Unity the loading image (Init) covers the screen here while
        /// a screen is loading; this build has no immediate-mode GUI (no renderer), so nothing is drawn.
        /// </summary>
        public void OnGUI()
        {
        }
    }
}
