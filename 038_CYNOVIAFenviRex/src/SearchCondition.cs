/*
 * Describes a single filter on a property path and renders filters into a query string.
 * SearchConditions builds the common id and source filters, and Invert flips the operator on a
 * copy. ToSearchString writes the path in bracket form with the operator suffix on the last
 * segment, and joins several conditions with &.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;

namespace CYNOVIA.FenviRex
{
    public record SearchCondition : DisplayRecord
    {
        public ImmutableArray<string> Property { get; init; } = ImmutableArray<string>.Empty;
        public SearchOperator Operator { get; init; }
        public string Value { get; init; } = "";
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            var StrProperty = Property.JoinDot();
            return base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(StrProperty)
                .Data.Add(Operator)
                .Data.Add(Value)
            ;
        }
    }

    public static class SearchConditions
    {
        /// <summary>
        /// Each id factory formats the number into Value with an Equals operator; only the property
        /// path differs between them.
        /// </summary>
        public static SearchCondition Id(long Id) => new()
        {
            Property = ["id"],
            Operator = SearchOperator.Equals,
            Value = $"{Id}",
        };

        public static SearchCondition MatterId(long Id) => new()
        {
            Property = ["action", "id"],
            Operator = SearchOperator.Equals,
            Value = $"{Id}",
        };

        public static SearchCondition ContactId(long Id) => new()
        {
            Property = ["participant", "id"],
            Operator = SearchOperator.Equals,
            Value = $"{Id}",
        };

        public static SearchCondition DocumentFolderParentId(long Id) => new()
        {
            Property = ["parentFolder", "id"],
            Operator = SearchOperator.Equals,
            Value = $"{Id}",
        };

        public static SearchCondition DocumentFileParentId(long Id) => new()
        {
            Property = ["folder", "id"],
            Operator = SearchOperator.Equals,
            Value = $"{Id}",
        };

        /// <summary>
        /// Excludes records whose source matches System, using the case-insensitive not-like
        /// operator.
        /// </summary>
        public static SearchCondition Source_IsNot_System() => new()
        {
            Property = ["source"],
            Operator = SearchOperator.CaseInsensitive_NotLike,
            Value = "System",
        };

        /// <summary>
        /// A null Id becomes an empty Value rather than a null one.
        /// </summary>
        public static SearchCondition DataCollectionFieldId(string? Id) => new()
        {
            Property = ["dataCollectionField", "id"],
            Operator = SearchOperator.Equals,
            Value = Id ?? string.Empty,
        };
    }

    public static class SearchConditionExtensions
    {
        /// <summary>
        /// The with expression leaves the original condition unchanged, and the new operator comes
        /// from the operator's own Invert.
        /// </summary>
        public static SearchCondition Invert(this SearchCondition This)
        {
            return This with
            {
                Operator = This.Operator.Invert()
            };
        }

        public static string ToSearchString(this SearchCondition This)
        {
            var Buffer = new System.Collections.Generic.List<string>();

            // Only the last segment takes the operator suffix, and every segment after the first
            // is wrapped in brackets. For example, ["action","id"] with value 5 gives action[id
            // plus suffix]=5. An empty Property makes Max -1, so the loop is skipped and the
            // result is just =Value.
            var Max = This.Property.Length - 1;
            for (var i = 0; i <= Max; i++)
            {
                var Str = This.Property[i];
                if (i == Max)
                {
                    Str += This.Operator.ToSearchString();
                }

                if (i != 0)
                {
                    Str = $"[{Str}]";
                }
                Buffer.Add(Str);
            }

            return $"{Buffer.Join("")}={This.Value}";
        }

        public static string ToSearchString(this IEnumerable<SearchCondition> This)
        {
            // Conditions are rendered one by one and joined with & in the order the sequence
            // yields them.
            return This.Select(x => x.ToSearchString()).Join("&");
        }
    }
}
