namespace Framework.Windows.Wpf.Controls
{
    /// <summary>
    /// Determine the action to be performed when the value is changed
    /// </summary>
    public enum OnChangedScrollToValue
    {
        /// <summary>
        /// Keep the current scroll position.
        /// </summary>
        None,
        /// <summary>
        /// Scroll to the start.
        /// </summary>
        Home,
        /// <summary>
        /// Scroll to the end.
        /// </summary>
        End
    }
}
