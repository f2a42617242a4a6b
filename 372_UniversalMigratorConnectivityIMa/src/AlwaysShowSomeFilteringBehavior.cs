/*
 * Overrides the Telerik filtering so that blank search text lists every non-escaped item, other
 * text goes to the base match, and an empty result falls back to the whole item list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls;

namespace UniversalMigrator.Connectivity.IManageWork.Wpf
{
    public class AlwaysShowSomeFilteringBehavior : FilteringBehavior
    {
        public override IEnumerable<object> FindMatchingItems(string searchText, IList items,
            IEnumerable<object> escapedItems, string textSearchPath, TextSearchMode textSearchMode)
        {
            IEnumerable<object> result = Enumerable.Empty<object>();
            if (searchText.IsBlank()) {
                // Find all non-escaped items
                result = items.OfType<object>().Where(x => !escapedItems.Contains(x));
            } else {
                result = base.FindMatchingItems(searchText, items, escapedItems, textSearchPath, textSearchMode);
            }
            // Any enumerates the deferred query here, and the caller enumerates it again; the
            // fallback ignores escapedItems, so escaped items can reappear.
            if (!result.Any()) {
                // If result is empty then return all items
                result = items.OfType<object>();
            }
            return result;
        }
    }
}
