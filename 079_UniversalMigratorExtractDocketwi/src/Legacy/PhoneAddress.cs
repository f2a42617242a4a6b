/*
 * Reads the phone_addresses table as PhoneAddress records. Each row's JSON data is first read into
 * PhoneAddressRawDataJson, where the flags are still strings, and Convert then maps it to
 * PhoneAddressDataJson with real booleans. ParentId and ParentType are copied from the row's
 * columns unchanged. ListAsync passes the query and Parser to the shared legacy reader, which
 * builds records lazily as the stream is enumerated.
 */
using UniversalMigrator.Storage;
using System.Data;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Extract.Docketwise.Legacy
{
    /// <summary>
    /// Keeps the stored JSON as it is, with every flag held as text, so that odd flag values don't
    /// break deserialization.
    /// </summary>
    internal record PhoneAddressRawDataJson : JsonRecord
    {
        public string Number { get; init; }

        public string Extension { get; init; }

        public string Daytime { get; init; }

        public string Evening { get; init; }

        public string Mobile { get; init; }

        public string Fax { get; init; }

        public string Home { get; init; }

        public string Work { get; init; }

        public string Other { get; init; }

        /// <summary>
        /// Each flag string is parsed as a bool, and any value that doesn't yield one becomes
        /// false. For example, a Mobile of "true" gives true, but "abc" gives false. Number and
        /// Extension are copied unchanged.
        /// </summary>
        public static PhoneAddressDataJson Convert(PhoneAddressRawDataJson Input)
        {
            return new PhoneAddressDataJson
            {
                Number = Input.Number,
                Extension = Input.Extension,
                Daytime = Input.Daytime.Parse().AsBool().GetValue(false),
                Evening = Input.Evening.Parse().AsBool().GetValue(false),
                Mobile = Input.Mobile.Parse().AsBool().GetValue(false),
                Fax = Input.Fax.Parse().AsBool().GetValue(false),
                Home = Input.Home.Parse().AsBool().GetValue(false),
                Work = Input.Work.Parse().AsBool().GetValue(false),
                Other = Input.Other.Parse().AsBool().GetValue(false),
            };
        }
    }

    /// <summary>
    /// This is the converted form stored on PhoneAddress.Data, with a plain bool for each flag.
    /// </summary>
    internal record PhoneAddressDataJson : JsonRecord
    {
        public string Number { get; init; }

        public string Extension { get; init; }

        public bool Daytime { get; init; }

        public bool Evening { get; init; }

        public bool Mobile { get; init; }

        public bool Fax { get; init; }

        public bool Home { get; init; }

        public bool Work { get; init; }

        public bool Other { get; init; }
    }

    internal record PhoneAddress : Storage.Legacy.LegacyRecord<long>
    {
        public required long ParentId { get; init; }

        public required string ParentType { get; init; }

        public required PhoneAddressDataJson Data { get; init; }

        public required DateTimeOffset? Created_At { get; init; }

        public required DateTimeOffset? Updated_At { get; init; }

        /// <summary>
        /// Nothing is added to the base display.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base.GetDebuggerDisplayBuilder(Builder);

        static PhoneAddress Parser(DataReaderParserContext Context)
        {
            return new PhoneAddress
            {
                Id = Context.Id(),
                Data = Context.Data<PhoneAddressRawDataJson, PhoneAddressDataJson>(PhoneAddressRawDataJson.Convert),
                ParentId = Context.TryParseLong("parent_id"),
                ParentType = Context.TryParseString("parent_type", true),
                Created_At = Context.Created_At(),
                Updated_At = Context.Updated_At()
            };
        }

        public static IAsyncEnumerable<PhoneAddress> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            // The query has no filter, so every phone address row is returned, whatever its parent
            // type.
            string Sql = "SELECT * FROM phone_addresses";

            return Storage.Legacy.LegacyParser.ListAsync<PhoneAddress>(ConnectionString, ConnectionType, Parser, Sql, Token);
        }
    }
}
