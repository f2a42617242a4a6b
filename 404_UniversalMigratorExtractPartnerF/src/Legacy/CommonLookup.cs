/*
 * Loads common lookup rows from a legacy database as immutable records. ListAsync passes the
 * connection details, the CommonLookup_List query and the private Parser to
 * LegacyParser.ListAsync, which yields the records asynchronously. Parser reads each named field
 * through a DataReaderParserContext and converts the lookup name and data type text through
 * LooupNames.Parse and LookkupDataTypes.Parse.
 */
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PartnerForWindows.Legacy
{
    internal record CommonLookup : LegacyRecord<long>
    {
        public required LookupName LookupName { get; init; }

        public required LookkupDataType DataType { get; init; }

        public required string LookupKey { get; init; }

        public required string Subject { get; init; }

        public required string Description { get; init; }

        public required long DisplayOrder { get; init; }

        /// <summary>
        /// Extends the base debugger display by appending Subject as the data part.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject)
            ;

        private static CommonLookup Parser(DataReaderParserContext Context) => new CommonLookup
        {
            Id = Context.IdLong(Fields.Common_Lookup.Primary_Key),
            LookupName = LooupNames.Parse(Context.TryParseString(Fields.Common_Lookup.Lookup_Name, true)),
            DataType = LookkupDataTypes.Parse(Context.TryParseString(Fields.Common_Lookup.Data_Type, true)),
            LookupKey = Context.TryParseString(Fields.Common_Lookup.Lookup_Key, true),
            Subject = Context.TryParseString(Fields.Common_Lookup.Subject, true),
            Description = Context.TryParseString(Fields.Common_Lookup.Description, true),
            DisplayOrder = Context.TryParseLong(Fields.Common_Lookup.Display_Order),
        };

        /// <summary>
        /// Token defaults to none, so callers that omit it cannot cancel the listing.
        /// </summary>
        public static IAsyncEnumerable<CommonLookup> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, System.Threading.CancellationToken Token = default)
            => LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Queries.CommonLookup_List, Token);
    }
}
