/*
 * Overrides the Telerik filtering so that blank search text returns every item not found in
 * escapedItems, while any other text is passed unchanged to the base match.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls;

namespace UniversalMigrator.Connectivity.IManageWork.Wpf
{
    public class IgnoreBlankFilteringBehavior : FilteringBehavior
    {
        public override IEnumerable<object> FindMatchingItems(string searchText, IList items,
            IEnumerable<object> escapedItems, string textSearchPath, TextSearchMode textSearchMode)
        {
            IEnumerable<object> result = Enumerable.Empty<object>();
            // The query is lazy: each item is tested with Contains against escapedItems only when
            // the caller enumerates, and OfType drops null entries.
            if(searchText.IsBlank()) {
                // Find all non-escaped items
                result = items.OfType<object>().Where(x => !escapedItems.Contains(x));
            } else {
                result = base.FindMatchingItems(searchText, items, escapedItems, textSearchPath, textSearchMode);
            }
            return result;
        }
    }
}
