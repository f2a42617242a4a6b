/*
 * Reads the links between names and phone addresses from the legacy phoneaddressname table. Each
 * row gives a name id, an address id and a default flag. ListAsync passes the query and the static
 * Parser to LegacyParser.ListAsync.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using System.Data.Common;

namespace UniversalMigrator.Extract.SyleTec.Legacy;

internal record PhoneAddressNameLink : NameAddressLink
{
    static PhoneAddressNameLink Parser(DataReaderParserContext Context) => new()
    {
        NameId = Context.NameId("namerecid"), IsDefault = Context.IsDefault(
            "isdefault"), AddressId = Context.TryParseLong("addrrecid")
    };

    public static IAsyncEnumerable<PhoneAddressNameLink> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // The query selects no recid, so rows are ordered by namerecid. The links for one name
        // arrive together, but in no defined order among themselves.
        var sql = "select namerecid, isdefault, addrrecid from phoneaddressname order by namerecid;";
        return LegacyParser.ListAsync(
            ConnectionString, ConnectionType, Parser, sql, Token);
    }

    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        builder.Append("PhoneAddressNameLink");
        builder.Append(" { ");

        if (PrintMembers(builder))
            builder.Append(' ');

        builder.Append('}');
        return builder.ToString();
    }
}
