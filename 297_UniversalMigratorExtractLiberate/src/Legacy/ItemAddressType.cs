/*
 * Reads the legacy Address_Types table into ItemAddressType records. Each row's numeric type
 * column is turned into an ItemAddressKind through ItemAddressKinds.Parse and paired with the
 * subject text from the value column.
 */
namespace UniversalMigrator.Extract.Liberate.Legacy
{
    using UniversalMigrator.Storage;
    using UniversalMigrator.Storage.Legacy;
    internal record ItemAddressType(): LegacyRecord<long>
    {
        public required ItemAddressKind Kind { get; init; }
        public required string Subject { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // The kind is shown in the Type section and the subject in the Data section.
            return base.GetDebuggerDisplayBuilder(Builder).Type.Add(Kind).Data.Add(Subject);
        }
        private static ItemAddressType Parser(DataReaderParserContext Context) => new ItemAddressType()
        {
            Id = Context.TryParseLong(DataReaderKeys.RecordItemLink),
            Kind = ItemAddressKinds.Parse(Context.TryParseLong(DataReaderKeys.RecordItemType)),
            Subject = Context.TryParseString(DataReaderKeys.RecordItemValue, Mandatory: true)
        };
        public static IAsyncEnumerable<ItemAddressType> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            var SQL = "SELECT * FROM Address_Types;";
            return LegacyParser.ListAsync<ItemAddressType>(ConnectionString, ConnectionType, Parser, SQL, Token);
        }
    }
    internal static class ItemAddressKinds
    {
        /// <summary>
        /// The codes 0 to 3 map to Phone, Fax, Email and WebAddress. Any other value, such as 7,
        /// falls through to Unknown, and so does null, so no input makes this throw.
        /// </summary>
        public static ItemAddressKind Parse(long? Input)
        {
            return Input switch
            {
                0 => ItemAddressKind.Phone,
                1 => ItemAddressKind.Fax,
                2 => ItemAddressKind.Email,
                3 => ItemAddressKind.WebAddress,
                _ => ItemAddressKind.Unknown
            };
        }
    }
}
