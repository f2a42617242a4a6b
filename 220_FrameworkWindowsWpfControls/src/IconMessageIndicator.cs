namespace Framework.Windows.Wpf.Controls
{
    /// <summary>
    /// Determine the icon to be displayed in a MessageIndicator 
    /// </summary>
    public enum IconMessageIndicator
    {
        /// <summary>
        /// No icon is shown.
        /// </summary>
        None,
        /// <summary>
        /// Informational message.
        /// </summary>
        Info,
        /// <summary>
        /// Help or question message.
        /// </summary>
        Help,
        /// <summary>
        /// Warning message.
        /// </summary>
        Warning,
        /// <summary>
        /// Error message.
        /// </summary>
        Error,
        /// <summary>
        /// Success message.
        /// </summary>
        Success
    }
}
