/*
 * Lists vendor contacts from the legacy database, each keyed by its reference code and carrying a
 * full name. ListAsync hands its query and Parser to LegacyParser.ListAsync, which yields one
 * VendorContact per row.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PerfectLaw.Legacy;

internal record VendorContact : LegacyRecord<string>
{
    public required string ReferenceCode { get; init; }
    public required string FullName { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(FullName);
    }



    private static VendorContact Parser(DataReaderParserContext Context)
    {
        // The reference code is read once and used for both Id and ReferenceCode, so the two are
        // always equal.
        string ReferenceCode = Context.TryParseString(Query.cn.awv(), false);

        return new VendorContact
        {
            Id = ReferenceCode,
            ReferenceCode = ReferenceCode,
            FullName = Context.Name(Query.cn.aml()),
        };
    }

    public static IAsyncEnumerable<VendorContact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string Query = PerfectLaw.Query.cn.bap();

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }
}
