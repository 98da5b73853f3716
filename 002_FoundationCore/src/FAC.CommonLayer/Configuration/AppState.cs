namespace Foundation.Core.BusinessLayer.Configuration
{
    /// <summary>
    /// State of the application
    /// </summary>
    public enum AppState
    {
        /// <summary>
        /// Foreground is 0, so an unset AppState field reads as Foreground.
        /// </summary>
        Foreground = 0,
        Background = 1,
    }
}
