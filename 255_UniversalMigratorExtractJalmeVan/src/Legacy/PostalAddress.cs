/*
 * Loads legacy postal addresses as PostalAddress records, with Parser mapping each row from
 * resource-named columns, including the contact, city and county ids. Unlike the sibling readers,
 * ListAsync does not filter rows by Id; it removes repeated rows with Distinct instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.JalmeVan.Legacy;

using Resources = Objects.Resources;

internal record PostalAddress : LegacyBase<long>
{
    protected override Type EqualityContract => typeof(PostalAddress);

    public required Int64 Contact_Id { get; init; }

    public required String Street_1 { get; init; }

    public required String Street_2 { get; init; }

    public required Int64 City_Id { get; init; }

    public required String State { get; init; }

    public required String PostalCode { get; init; }

    public required Int64 County_Id { get; init; }

    public required String Note { get; init; }

    /// <summary>
    /// Shows Contact_Id and City_Id as postfix expressions labelled with their column-name
    /// resources, and State as data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Postfix.AddExpression(Contact_Id, Resources.Data_Legacy_PostalAddress_Columns_Contact_Id)
            .Postfix.AddExpression(City_Id, Resources.Data_Legacy_PostalAddress_Columns_City_Id)
            .Data.Add(State);
    }

    /// <summary>
    /// Ids here are non-nullable Int64, so they take TryParseLong's result directly with no null
    /// case, unlike the nullable ids of PhoneAddress.
    /// </summary>
    private static PostalAddress Parser(DataReaderParserContext Context)
    {
        return new PostalAddress
        {
            Id = Context.TryParseLong(Resources.Data_Legacy_PostalAddress_Columns_Id),
            Contact_Id = Context.TryParseLong(Resources.Data_Legacy_PostalAddress_Columns_Contact_Id),
            Street_1 = Context.TryParseString(Resources.Data_Legacy_PostalAddress_Columns_Street_1),
            Street_2 = Context.TryParseString(Resources.Data_Legacy_PostalAddress_Columns_Street_2),
            City_Id = Context.TryParseLong(Resources.Data_Legacy_PostalAddress_Columns_City_Id),
            State = Context.TryParseString(Resources.Data_Legacy_PostalAddress_Columns_State),
            PostalCode = Context.TryParseString(Resources.Data_Legacy_PostalAddress_Columns_PostalCode),
            County_Id = Context.TryParseLong(Resources.Data_Legacy_PostalAddress_Columns_County_Id),
            Note = Context.TryParseString(Resources.Data_Legacy_PostalAddress_Columns_Note),
            Raw_Content = Context.TryParseAllValues()
        };
    }

    public static IAsyncEnumerable<PostalAddress> ListAsync(
        String ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        var query = Resources.Data_Legacy_PostalAddress_ListAll;

        // Distinct relies on the record's generated value equality, which also covers members
        // inherited from LegacyBase<long> such as Raw_Content. Two rows collapse into one only
        // when all compared members are equal; rows that differ in any column stay separate.
        var results = LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token)
            .Distinct(); // Workaround, the source can hold duplicated rows

        return results;
    }
}
