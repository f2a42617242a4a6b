/*
 * Reads contact address rows from the legacy database as a stream of immutable ContactAddress
 * records. ListAsync builds a query that left-joins addresses to contacts and sorts them, then
 * hands that query and the private Parser to LegacyParser.ListAsync, which produces the
 * asynchronous sequence. Parser copies named result columns into the record's init-only
 * properties. AddressType_Id is read from the same column name that ContactAddressType uses for
 * its Id, so the two can be matched.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Legacy;

/// <summary>
/// The record key is an Int64. Parser fills Id from the "Id" column.
/// </summary>
internal record ContactAddress : LegacyRecord<Int64>
{
    /// <summary>
    /// This is read from "C_Id", the contact-side column of the join. In matched rows it equals
    /// ContaddrC_Id.
    /// </summary>
    public required Int64 Contact_Id { get; init; }
    public required string? AddressType_Id { get; init; }
    public required string? AttentionTo { get; init; }
    public required string? Street1 { get; init; }
    public required string? Street2 { get; init; }
    public required string? Street3 { get; init; }
    public required string? Street4 { get; init; }
    public required string? City { get; init; }
    public required string? Region { get; init; }
    public required string? PostalCode { get; init; }
    public required string? Country { get; init; }
    public required string? Phone_Main { get; init; }
    public required string? Phone_Fax { get; init; }
    public required string? Phone_Modem { get; init; }
    public required string? Phone_Ext { get; init; }
    public required string? Phone_Direct { get; init; }
    public required DateTime? Updated_At { get; init; }

    /// <summary>
    /// The debugger display shows the base record display with Street1 appended. This is usually
    /// enough to tell addresses apart at a glance.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).
               Data.Add(Street1);

    /// <summary>
    /// Every property is marked required, so the object initializer must set each one. Adding a
    /// property means adding its column mapping here too.
    /// </summary>
    private static ContactAddress Parser(DataReaderParserContext Context)
        => new()
           {
               Id = Context.TryParseLong("Id"),
               Contact_Id = Context.TryParseLong("C_Id"),
               AddressType_Id = Context.TryParseString("AddrT_Id", true),
               AttentionTo = Context.TryParseString("AttenT", true),
               Street1 = Context.TryParseString("St1", true),
               Street2 = Context.TryParseString("St2", true),
               Street3 = Context.TryParseString("St3", true),
               Street4 = Context.TryParseString("St4", true),
               City = Context.TryParseString("Cty", true),
               Region = Context.TryParseString("Rgn", true),
               PostalCode = Context.TryParseString("PC", true),
               Country = Context.TryParseString("Ctry", true),
               Phone_Main = Context.TryParseString("PM", true),
               Phone_Fax = Context.TryParseString("PF", true),
               Phone_Modem = Context.TryParseString("PMd", true),
               Phone_Ext = Context.TryParseString("PE", true),
               Phone_Direct = Context.TryParseString("PD", true),
               Updated_At = Context.Last_Modified("Pr2"),
           };

    public static IAsyncEnumerable<ContactAddress> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The sort puts all addresses of one contact next to each other: by contact full name,
        // then address type, then attention line.
        var SQL = $"select * from contaddr left join contact on C_Id = ContaddrC_Id order by C_FullName, addrT_Id, attenT";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
