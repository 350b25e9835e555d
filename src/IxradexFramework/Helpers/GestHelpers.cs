namespace IxradexFramework.Helpers
{
    /// <summary>
    /// Gesture settings of the touch screens.
    /// </summary>
    public static class GestHelpers
    {
        private const float C_SWIPE_TOLERANCE_ON_LAYOUT = 50f;

        /// <summary>Pixels a finger must move before the move counts as a swipe (50 px on the 1280x720 layout, scaled to the screen).</summary>
        public static float SwipeTolerance
        {
            get { return C_SWIPE_TOLERANCE_ON_LAYOUT * DisplayHelper.ScreenScale; }
        }
    }
}
