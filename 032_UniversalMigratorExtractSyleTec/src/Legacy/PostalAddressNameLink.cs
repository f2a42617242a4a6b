/*
 * Streams the rows of mat_postaladdressnamelink as link records. Each record ties a name id to a
 * postal address id and carries a default flag; these properties are declared on NameAddressLink.
 * ListAsync selects the three columns and hands Parser to LegacyParser.ListAsync, which turns each
 * row into one record.
 */
using UniversalMigrator.Storage.Legacy;
#nullable enable
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.SyleTec.Legacy;

internal record PostalAddressNameLink: NameAddressLink
{
    private static PostalAddressNameLink Parser(DataReaderParserContext Context)
    {
        return new PostalAddressNameLink
        {
            NameId = Context.NameId(ColumnDefinitions.NameId),
            IsDefault = Context.IsDefault(ColumnDefinitions.IsDefault),
            AddressId = Context.TryParseLong(ColumnDefinitions.PostalAddressId)
        };
    }

    public new static IAsyncEnumerable<PostalAddressNameLink> ListAsync(String ConnectionString,
        DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var Sql = $"""

                                          Select  {ColumnDefinitions.NameId},
                                                  {ColumnDefinitions.IsDefault},
                                                  {ColumnDefinitions.PostalAddressId}
                                          From mat_postaladdressnamelink
                   """;

        // The new modifier hides the base ListAsync so the sequence is typed to this link record.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token);
    }

    public override String ToString()
    {
        var builder = new StringBuilder();
        builder.Append($"{nameof(PostalAddressNameLink)} ");
        builder.Append("{ ");
        // Adds a space only when members were printed, matching the other records' format.
        if (this.PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }
}
