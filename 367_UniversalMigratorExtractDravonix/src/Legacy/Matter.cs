/*
 * Reads matter rows from a legacy database into immutable Matter records and returns them as an
 * async sequence. ListAsync passes the Strings.SelectMatters query and the private Parser to
 * LegacyParser.ListAsync. Parser builds one record from a DataReaderParserContext, reading each
 * column by a name held in Strings. Most nullable numeric references pass through ZeroIsNull
 * before they are stored. GetDebuggerDisplayBuilder adds the matter name and its codes to the base
 * display.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Dravonix.Legacy;

/// <summary>
/// Id comes from LegacyRecord&lt;long&gt;. Every property declared here is required, so an
/// initializer that leaves one out does not compile, and Parser sets Id and each of them.
/// </summary>
internal record Matter : LegacyRecord<long>
{
    public required long? ClientContactId { get; init; }
    public required long? PracticeAreaId { get; init; }
    public required long? OfficeId { get; init; }
    public required string Name { get; init; }
    public required string Subject { get; init; }
    public required string Alias { get; init; }
    public required string ClientCode { get; init; }
    public required string MatterCode { get; init; }
    public required string Location { get; init; }
    public required string AlternateNumber1 { get; init; }
    public required string OpposingAttorney_Name { get; init; }
    public required string ReferredBy_Name { get; init; }
    public required string RateCode { get; init; }
    /// <summary>
    /// There are eight user slots, and Parser reads each one through ZeroIsNull.
    /// </summary>
    public required long? User_Primary { get; init; }
    public required long? User_Assigned { get; init; }
    public required long? User_Secondary { get; init; }
    public required long? User_Assistant { get; init; }
    public required long? User_Originating { get; init; }
    public required long? User_Responsible { get; init; }
    public required long? User_Managing { get; init; }
    public required long? User_ProjectManager { get; init; }
    public required long? InvoiceEdiStyleId { get; init; }
    /// <summary>
    /// Date_Opened is stored as read. Date_Closed is the only date that also passes through
    /// OldIsNull.
    /// </summary>
    public required DateTime? Date_Opened { get; init; }
    public required DateTime? Date_Closed { get; init; }

    /// <summary>
    /// Builds one Matter from the current row context. Id is read with Oid rather than
    /// TryParseLong. OfficeId is the only id that uses DefaultIsNull(0) instead of ZeroIsNull.
    /// Subject is read from the Matter_1_ column name.
    /// </summary>
    private static Matter Parser(DataReaderParserContext Context)
    {
        return new Matter
        {
            Id = Context.Oid(Strings.MatterId),
            PracticeAreaId = Context.TryParseLong(Strings.PracticeAreaId).ZeroIsNull(),
            ClientContactId = Context.TryParseLong(Strings.ClientContactId).ZeroIsNull(),
            OfficeId = Context.TryParseLong(Strings.OfficeId).DefaultIsNull(0),
            Name = Context.TryParseString(Strings.MatterName),
            Subject = Context.TryParseString(Strings.Matter_1_),
            Alias = Context.TryParseString(Strings.Alias),
            ClientCode = Context.TryParseString(Strings.ClientCode),
            MatterCode = Context.TryParseString(Strings.MatterCode),
            Location = Context.TryParseString(Strings.Location),
            AlternateNumber1 = Context.TryParseString(Strings.AlternateNumber1),
            OpposingAttorney_Name = Context.TryParseString(Strings.OpposingAttorney_Name),
            ReferredBy_Name = Context.TryParseString(Strings.ReferredBy_Name),
            RateCode = Context.TryParseString(Strings.RateCode),
            User_Primary = Context.TryParseLong(Strings.User_Primary).ZeroIsNull(),
            User_Assigned = Context.TryParseLong(Strings.User_Assigned).ZeroIsNull(),
            User_Secondary = Context.TryParseLong(Strings.User_Secondary).ZeroIsNull(),
            User_Assistant = Context.TryParseLong(Strings.User_Assistant).ZeroIsNull(),
            User_Originating = Context.TryParseLong(Strings.User_Originating).ZeroIsNull(),
            User_Responsible = Context.TryParseLong(Strings.User_Responsible).ZeroIsNull(),
            User_Managing = Context.TryParseLong(Strings.User_Managing).ZeroIsNull(),
            User_ProjectManager = Context.TryParseLong(Strings.User_ProjectManager).ZeroIsNull(),
            InvoiceEdiStyleId = Context.TryParseLong(Strings.InvoiceEdiStyleId).ZeroIsNull(),
            Date_Opened = Context.TryParseDateTime(Strings.Date_Opened),
            Date_Closed = Context.TryParseDateTime(Strings.Date_Closed).OldIsNull()
        };
    }

    /// <summary>
    /// Reads no rows itself. It forwards the connection details, Parser, the query and Token to
    /// LegacyParser.ListAsync and returns that sequence.
    /// </summary>
    public static IAsyncEnumerable<Matter> ListAsync(string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        string query = Strings.SelectMatters;
        return LegacyParser.ListAsync<Matter>(ConnectionString, ConnectionType, Parser, query, Token);
    }

    /// <summary>
    /// Chains onto the base display, adding Name as data and ClientCode with MatterCode as the
    /// postfix.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name)
            .Postfix.Add(ClientCode, MatterCode);
    }
}
