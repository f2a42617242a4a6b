/*
 * Extension methods that filter field and option definitions and resolve default definitions
 * against them. The filters return deferred Where sequences. FindField and FindOption try an
 * identifier first and a display text second, and return null instead of throwing when nothing
 * matches. The WhereLookupType overloads go from a table name, through a name-to-id dictionary, to
 * a filter on the lookup target id.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Common.CenterBase
{
    public static class ObjectDefinitionFilterExtensions
    {
        /// <summary>
        /// A null field or a null drop-down list gives an empty sequence through EmptyIfNull
        /// instead of throwing.
        /// </summary>
        public static IEnumerable<OptionDefinitionJson> WherePicklistValue(this FieldDefinitionJson This, params string[] PotentialValues)
        {
            return (This?.DropDownValues).EmptyIfNull().Where(x => x.Value.AsText().Equals(PotentialValues));
        }
        public static FieldDefinitionJson? FindField(this IEnumerable<FieldDefinitionJson> This, DefaultFieldDefinition? Value)
        {
            FieldDefinitionJson? Result = null;
            if (Value != null)
            {
                // The field id takes priority: when a field with that id exists, the label is
                // never checked, and only the first match of either kind is returned.
                Result = This.WhereFieldId(Value.FieldId).FirstOrDefault()
                    ?? This.WhereLabel(Value.Label).FirstOrDefault();
            }
            return Result;
        }
        public static OptionDefinitionJson? FindOption(this FieldDefinitionJson This, DefaultOptionDefinition? Value)
        {
            OptionDefinitionJson? Result = null;
            // A null field makes this pattern fail, so the result is null and Value is never read.
            if (This?.DropDownValues is ImmutableArray<OptionDefinitionJson> Options)
            {
                if (Value != null)
                {
                    // Options are matched on their value text first, and the key is tried only
                    // when no value matched, because ??= skips the second lookup once Result is
                    // set.
                    Result ??= Options.Where(x => x.Value.AsText().Equals(Value.Value)).FirstOrDefault();
                    Result ??= Options.Where(x => x.Key.AsText().Equals(Value.Key)).FirstOrDefault();
                }
            }
            return Result;
        }
        public static IEnumerable<FieldDefinitionJson> WhereDataType(this IEnumerable<FieldDefinitionJson> This, FieldDefinitionDataType Type)
        {
            return This.Where(x => x.DataType == Type);
        }
        public static IEnumerable<FieldDefinitionJson> WhereFieldId(this IEnumerable<FieldDefinitionJson> This, params long[] PotentialIds)
        {
            // Calling with no ids gives an empty array, so no field matches.
            return This.Where(x => PotentialIds.Contains(x.FieldId));
        }
        public static IEnumerable<FieldDefinitionJson> WhereId(this IEnumerable<FieldDefinitionJson> This, params string[] PotentialIds)
        {
            return This.Where(x => x.Id.AsText().Equals(PotentialIds));
        }
        public static IEnumerable<FieldDefinitionJson> WhereLabel(this IEnumerable<FieldDefinitionJson> This, params string[] PotentialFieldNames)
        {
            return This.Where(x => x.Label.AsText().Equals(PotentialFieldNames));
        }
        public static IEnumerable<FieldDefinitionJson> WhereLookupType(this IEnumerable<FieldDefinitionJson> This, long TableId)
        {
            return This.Where(x => x.DataType_IsLookup_ObjectDefinitionId == TableId);
        }
        public static IEnumerable<FieldDefinitionJson> WhereLookupType(this IEnumerable<FieldDefinitionJson> This, string TableName, ObjectDefinitions_ByDefinitionName Definitions)
        {
            return This.WhereLookupType(TableName, Definitions.ById);
        }
        public static IEnumerable<FieldDefinitionJson> WhereLookupType(this IEnumerable<FieldDefinitionJson> This, string TableName, IDictionary<string, long> Definitions)
        {
            IEnumerable<FieldDefinitionJson> Result = [];
            // An unknown table name gives an empty sequence rather than an exception, and name
            // matching uses the dictionary's own key comparer.
            if (Definitions.TryGetValue(TableName, out var tableId))
            {
                Result = This.WhereLookupType(tableId);
            }
            return Result;
        }
    }
}
