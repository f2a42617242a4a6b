using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Alvonix.Legacy
{
    /// <summary>
    /// A custom field definition that applies to matters. Like the contact's, it copies the shared
    /// fields parsed by the base class into the matter-specific record type.
    /// </summary>
    internal record MatterCustomFieldDefinition : CustomFieldDefinition
    {
        protected static MatterCustomFieldDefinition Parser(DataReaderParserContext Context)
        {
            var value = CustomFieldDefinition.ParserBase(Context, "CustomFieldId");

            return new()
            {
                Id = value.Id,
                CustomFieldTypeId = value.CustomFieldTypeId,
                DisplayName = value.DisplayName,
                MergeField = value.MergeField,
                Options = value.Options,
                Sort = value.Sort,
            };
        }

        public static IAsyncEnumerable<MatterCustomFieldDefinition> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
            => LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql.Extract_Alvonix_MatterCustomFieldDefinition_Select, Token);
    }
}
