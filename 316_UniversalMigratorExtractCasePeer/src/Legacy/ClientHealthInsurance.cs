/*
 * Reads client health insurance rows from the legacy database as an async stream of
 * ClientHealthInsurance records. ListAsync hands the SQL text and the private Parser to
 * LegacyParser.ListAsync, and Parser builds one record per result row by reading each column by
 * the alias the query gives it. The query trims the text columns, joins Matter so each row carries
 * its matter id, and orders rows by matter id and then by row id.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.CasePeerDb.Legacy;

/// <summary>
/// Id is inherited from LegacyRecord&lt;long&gt; and is filled by Parser together with the
/// properties below.
/// </summary>
internal record ClientHealthInsurance : LegacyRecord<long>
{
    public required long MatterId { get; init; }
    public required string Plan_Type { get; init; }
    public required string Member_Name { get; init; }
    public required string Member_Number { get; init; }
    public required string File_Number { get; init; }
    public required string Group_Number { get; init; }
    /// <summary>
    /// Unlike MatterId, the three contact ids are nullable, and Parser reads each of them through
    /// DefaultIsNull(0).
    /// </summary>
    public required long? CompanyContactId { get; init; }
    public required long? SubrogationCompanyContactId { get; init; }
    public required long? SubrogationContactId { get; init; }
    public required string? Note { get; init; }

    /// <summary>
    /// Appends Group_Number and then Member_Number after whatever the base display builder already
    /// holds.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.AddExpression(Group_Number)
            .Data.AddExpression(Member_Number);
        

    /// <summary>
    /// Each string passed to TryParseString or TryParseLong must match an AS alias in GetCommand,
    /// so renaming an alias on only one side breaks the read of that column.
    /// </summary>
    private static ClientHealthInsurance Parser(DataReaderParserContext Context)
    {
        return new()
        {
            Id = Context.Id(),
            MatterId = Context.MatterId(),
            Plan_Type = Context.TryParseString("Plan_Type"),
            Member_Name = Context.TryParseString("Member_Name"),
            Member_Number = Context.TryParseString("Member_Number"),
            File_Number = Context.TryParseString("File_Number"),
            Group_Number = Context.TryParseString("Group_Number"),
            CompanyContactId = Context.TryParseLong("CompanyContactId").DefaultIsNull(0),
            SubrogationCompanyContactId = Context.TryParseLong("SubrogationCompanyContactId").DefaultIsNull(0),
            SubrogationContactId = Context.TryParseLong("SubrogationContactId").DefaultIsNull(0),
            Note = Context.TryParseString("Note"),
        };
    }

    public static IAsyncEnumerable<ClientHealthInsurance> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // NULLIF(RTRIM(LTRIM(x)), '') strips outer spaces and turns blank text into NULL, so '
        // A12 ' arrives as 'A12' and '   ' arrives as NULL. Matter is a LEFT JOIN, so an insurance
        // row whose MatterFID matches no matter is still returned, with a NULL MatterId. The
        // braced markers are not SQL and travel inside GetCommand.
        const string GetCommand =
            """
                SELECT
                	{Cols/*ClientHealthInsurance_Never_Generated*/}ClientHealthInsurance.Id{/*ClientHealthInsurance_Never_Generated*/}
                	,Matter.Id AS MatterId
                	,NULLIF(RTRIM(LTRIM(ClientHealthInsurance.PlanType)), '') AS Plan_Type
                	,NULLIF(RTRIM(LTRIM(ClientHealthInsurance.MemberName)), '') AS Member_Name
                	,NULLIF(RTRIM(LTRIM(ClientHealthInsurance.MemberNumber)), '') AS Member_Number
                	,NULLIF(RTRIM(LTRIM(ClientHealthInsurance.FileNumber)), '') AS File_Number
                	,NULLIF(RTRIM(LTRIM(ClientHealthInsurance.GroupNumber)), '') AS Group_Number
                	,{ContactReferenceWithDbGeneratedId AS /*ContactReferenceWithDbGeneratedId{/*QueryTables_Begin{*/*/ClientHealthInsurance/*ContactReferenceWithDbGeneratedId{/*QueryTables_End}*/*/ContactReferenceWithDbGeneratedId}*/*/}CompanyContactId
                	,{ContactReferenceWithDbGeneratedId AS /*ContactReferenceWithDbGeneratedId{/*QueryTables_Begin{*/*/ClientHealthInsurance/*ContactReferenceWithDbGeneratedId{/*QueryTables_End}*/*/ContactReferenceWithDbGeneratedId}*/*/}SubrogationCompanyContactId
                	,{ContactReferenceWithDbGeneratedId AS /*ContactReferenceWithDbGeneratedId{/*QueryTables_Begin{*/*/ClientHealthInsurance/*ContactReferenceWithDbGeneratedId{/*QueryTables_End}*/*/ContactReferenceWithDbGeneratedId}*/*/}SubrogationContactId
                	,NULLIF(RTRIM(LTRIM(ClientHealthInsurance.FreeInputField)), '') AS Note
                FROM {Q/*QueryTables_Begin*/}ClientHealthInsurance
                	LEFT JOIN
                	Matter ON Matter.Id = ClientHealthInsurance.MatterFID{/*QueryTables_End*/}
                ORDER BY
                	Matter.Id, ClientHealthInsurance.Id
                """;
        return LegacyParser.ListAsync<ClientHealthInsurance>(ConnectionString, ConnectionType, Parser, GetCommand, Token);
    }
}
