/*
 * Loads the rows of the customFieldDefAsgn table in a given schema as
 * CustomFieldDefinitionAssignment records through LegacyParser.ListAsync, the same way as the
 * other legacy tables. Unlike them, a record is keyed by the pair of Custom_Field_ID and
 * Parent_Column rather than by a single string. Two of its values are turned into enums by context
 * helpers instead of being kept as raw text.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TorviLia.Legacy
{
    /// <summary>
    /// Because the key is a tuple, two rows with the same Custom_Field_ID but a different
    /// Parent_Column are distinct records.
    /// </summary>
    internal record CustomFieldDefinitionAssignment : LegacyRecord<(string Custom_Field_ID, string Parent_Column)>
    {
        public required CustomFieldParentType Parent_Type { get; init; }
        public required string Parent_Column { get; init; }
        public required CustomFieldPresetKind Preset_Kind { get; init; }
        public required string Source_Column { get; init; }
        public required string Source_Column_Filter { get; init; }
        public required double DisplayOrder { get; init; }
        public required string Subject { get; init; }
        public required string Unknown_1 { get; init; }
        public required string Unknown_2 { get; init; }
        public required string Unknown_3 { get; init; }
        public required string DefaultValue { get; init; }
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder)
                   .Data.Add(Parent_Type);

        static CustomFieldDefinitionAssignment Parser(DataReaderParserContext Context)
            => new()
            {
                Id = (Context.TryParseString("Custom_Field_ID", TrimResult: true), Context.TryParseString(nameof(Parent_Column), TrimResult: true)),
                Parent_Type = Context.GetCustomFieldParentType("Custom_Field_ID"),
                Preset_Kind = Context.GetFieldPresetSource(nameof(Preset_Kind)),
                Source_Column = Context.TryParseString(nameof(Source_Column), TrimResult: true),
                Source_Column_Filter = Context.TryParseString(nameof(Source_Column_Filter), TrimResult: true),
                Parent_Column = Context.TryParseString(nameof(Parent_Column), TrimResult: true),
                DisplayOrder = Context.TryParseDouble(nameof(DisplayOrder)),
                Subject = Context.TryParseString(nameof(Subject), TrimResult: true),
                Unknown_1 = Context.TryParseString(nameof(Unknown_1), TrimResult: true),
                Unknown_2 = Context.TryParseString(nameof(Unknown_2), TrimResult: true),
                Unknown_3 = Context.TryParseString(nameof(Unknown_3), TrimResult: true),
                DefaultValue = Context.TryParseString(nameof(DefaultValue), TrimResult: true)
            };
        public static IAsyncEnumerable<CustomFieldDefinitionAssignment> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, string Schema, CancellationToken Token = default)
        {
            var m_Sql = SELECT + $"{Schema}.customFieldDefAsgn" + ORDER_BY_Id;
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, m_Sql, Token);
        }
    }
}
