// Stands in for Telerik.Windows.Controls.TextSearchMode (Telerik UI for WPF, not served).
namespace Telerik.Windows.Controls;

/// <summary>
/// How typed text is matched against an item's text.
/// </summary>
public enum TextSearchMode
{
    StartsWith,
    StartsWithCaseSensitive,
    Contains,
    ContainsCaseSensitive
}
