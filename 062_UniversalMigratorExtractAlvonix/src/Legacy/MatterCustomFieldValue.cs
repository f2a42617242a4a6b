using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Alvonix.Legacy
{
    /// <summary>
    /// One stored value of a custom field for one matter; it reads the same columns as the
    /// contact's values.
    /// </summary>
    internal record MatterCustomFieldValue : CustomFieldValue
    {
        static MatterCustomFieldValue Parser(DataReaderParserContext Context) => new()
        {
            CustomFieldId = Context.TryParseLong("CustomFieldId"),
            ParentEntityId = Context.TryParseLong("id"),
            Value = Context.TryParseString("value"),
        };

        public static IAsyncEnumerable<MatterCustomFieldValue> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
            => LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql.Extract_Alvonix_MatterCustomFieldValue_Select, Token);
    }
}
