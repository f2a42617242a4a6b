// Stands in for Telerik.Windows.Controls.FilteringBehavior (Telerik UI for WPF, not served): the
// rule a combo box uses to pick the items that match the typed text.
using System.Collections;
using System.Reflection;

namespace Telerik.Windows.Controls;

public class FilteringBehavior
{
    /// <summary>
    /// Returns the items, other than the escaped ones, whose text matches <paramref name="searchText"/>
    /// as <paramref name="textSearchMode"/> says. An item's text is the value at
    /// <paramref name="textSearchPath"/> (a dotted property path), or the item itself when the path is
    /// blank.
    /// </summary>
    public virtual IEnumerable<object> FindMatchingItems(string searchText, IList items, IEnumerable<object> escapedItems, string textSearchPath, TextSearchMode textSearchMode)
    {
        string Search = searchText ?? string.Empty;

        StringComparison Comparison = textSearchMode is TextSearchMode.StartsWithCaseSensitive or TextSearchMode.ContainsCaseSensitive
            ? StringComparison.CurrentCulture
            : StringComparison.CurrentCultureIgnoreCase;

        bool Contains = textSearchMode is TextSearchMode.Contains or TextSearchMode.ContainsCaseSensitive;

        HashSet<object> Escaped = new(escapedItems ?? []);

        return items
            .OfType<object>()
            .Where(Item => !Escaped.Contains(Item))
            .Where(Item =>
            {
                string Text = ItemText(Item, textSearchPath) ?? string.Empty;
                return Contains
                    ? Text.Contains(Search, Comparison)
                    : Text.StartsWith(Search, Comparison);
            })
            .ToList();
    }

    private static string? ItemText(object Item, string Path)
    {
        object? Value = Item;

        if (!string.IsNullOrWhiteSpace(Path))
        {
            foreach (string Name in Path.Split('.'))
            {
                if (Value is null)
                {
                    break;
                }

                Value = Value.GetType().GetProperty(Name, BindingFlags.Instance | BindingFlags.Public)?.GetValue(Value);
            }
        }

        return Value?.ToString();
    }
}
