using System;
using UnityEngine;

namespace IxradexFramework.Helpers
{
    /// <summary>
    /// Screen scale of the running device against the 1280x720 layout the screens are made for.
    /// Every screen controller calls UpdateScreenSacle() when it starts.
    /// </summary>
    public static class DisplayHelper
    {
        private const float C_LAYOUT_WIDTH = 1280f;
        private const float C_LAYOUT_HEIGHT = 720f;

        /// <summary>Screen size / layout size (the smaller of the two ratios, so the layout fits); 1 until the first update.</summary>
        public static float ScreenScale { get; private set; } = 1f;

        public static void UpdateScreenSacle()
        {
            ScreenScale = Math.Min(Screen.width / C_LAYOUT_WIDTH, Screen.height / C_LAYOUT_HEIGHT);
        }
    }
}
