/*
 * Picks an item container style by asking an ordered list of rules in turn, then falling back to a
 * fixed default and finally to the base StyleSelector. Each rule is a LogicStyleSelectorRule, and
 * TypeStyleSelectorRule matches on the item's runtime type.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Framework.Windows.Wpf.Controls
{
    /// <summary>
    /// https://stackoverflow.com/a/1605817
    /// </summary>
    public class LogicStyleSelector : StyleSelector
    {
        public Style? DefaultStyle { get; set; }
        /// <summary>
        /// Order matters: the first rule in this list that returns a non-null style wins, and later
        /// rules are not asked.
        /// </summary>
        public List<LogicStyleSelectorRule> Rules { get; } = new List<LogicStyleSelectorRule>();

        public override Style? SelectStyle(object item, DependencyObject container)
        {
            Style? result = null;
            foreach (LogicStyleSelectorRule rule in Rules)
            {
                Style? selected = rule.SelectStyle(item, container);
                if (selected is not null)
                {
                    result = selected;
                    break;
                }
            }
            // With no matching rule and DefaultStyle null, the result is whatever the base
            // StyleSelector returns.
            result = result ?? DefaultStyle ?? base.SelectStyle(item, container);
            return result;
        }
    }

    /// <summary>
    /// https://stackoverflow.com/a/1605817
    /// </summary>
    public abstract class LogicStyleSelectorRule : DisplayClass
    {
        public abstract Style? SelectStyle(object item, DependencyObject container);
    }

    /// <summary>
    /// https://stackoverflow.com/a/1605817
    /// </summary>
    public class TypeStyleSelectorRule : LogicStyleSelectorRule
    {
        public Type? Type { get; set; }
        public Style? Style { get; set; }

        /// <summary>
        ///     Returns the derived style or null if no derived style exists.
        /// </summary>
        public override Style? SelectStyle(object item, DependencyObject container)
        {
            Style? result = null;
            if (Type is Type type)
            {
                if (Style is Style style)
                {
                    Type? itemType = item?.GetType();
                    // Matches only when both Type and Style are set and AllBaseTypes of the item's
                    // runtime type contains Type. A null item never matches.
                    if (itemType is not null && itemType.AllBaseTypes().Contains(type))
                    {
                        result = style;
                    }
                }
            }
            return result;
        }
    }
}
