/*
 * Reads legacy incident rows, each tied to a matter, into Incident records. An incident holds four
 * numbered slots, and each slot pairs a date with a state id. It also holds free-text facts and
 * notes. ListAsync sends the Sql.Incident.List query with the private Parser to
 * LegacyParser.ListAsync, which yields one record per row, and the debugger summary adds the
 * matter id.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TelteFen.Legacy;

internal record Incident : LegacyBase
{
    public required Int64? MatterId { get; init; }
    /// <summary>
    /// Slots 1 to 4 share the same shape. Adding or removing a slot means changing both these
    /// properties and the matching lines in Parser.
    /// </summary>
    public required DateTime? IncidentDate_1 { get; init; }
    public required Int64? IncidentStateId_1 { get; init; }
    public required DateTime? IncidentDate_2 { get; init; }
    public required Int64? IncidentStateId_2 { get; init; }
    public required DateTime? IncidentDate_3 { get; init; }
    public required Int64? IncidentStateId_3 { get; init; }
    public required DateTime? IncidentDate_4 { get; init; }
    public required Int64? IncidentStateId_4 { get; init; }
    public required String IncidentFacts { get; init; }
    public required String Notes { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Postfix.AddExpression(this.MatterId, $"Matter: {this.MatterId}");
    }

    /// <summary>
    /// Each slot date is read from a date column together with its matching time column and then
    /// passed through OldIsNull. State ids go through ZeroIsNull, while MatterId and the audit user
    /// ids are kept as parsed. Audit dates come from CreateDate and UpdateDate.
    /// </summary>
    private static Incident Parser(DataReaderParserContext Context)
    {
        return new()
        {
            Id = Context.TryParseLong(Sql.Incident.Id),
            MatterId = Context.TryParseLong(Sql.Incident.MatterId),
            IncidentFacts = Context.TryParseString(Sql.Incident.IncidentFacts),
            Notes = Context.TryParseString(Sql.Incident.Notes),
            IncidentDate_1 = Context.TryParseDateTime(Sql.Incident.IncidentDate_1, Sql.Incident.IncidentTime_1).OldIsNull(),
            IncidentStateId_1 = Context.TryParseLong(Sql.Incident.IncidentStateId_1).ZeroIsNull(),
            IncidentDate_2 = Context.TryParseDateTime(Sql.Incident.IncidentDate_2, Sql.Incident.IncidentTime_2).OldIsNull(),
            IncidentStateId_2 = Context.TryParseLong(Sql.Incident.IncidentStateId_2).ZeroIsNull(),
            IncidentDate_3 = Context.TryParseDateTime(Sql.Incident.IncidentDate_3, Sql.Incident.IncidentTime_3).OldIsNull(),
            IncidentStateId_3 = Context.TryParseLong(Sql.Incident.IncidentStateId_3).ZeroIsNull(),
            IncidentDate_4 = Context.TryParseDateTime(Sql.Incident.IncidentDate_4, Sql.Incident.IncidentTime_4).OldIsNull(),
            IncidentStateId_4 = Context.TryParseLong(Sql.Incident.IncidentStateId_4).ZeroIsNull(),
            Created_ById = Context.TryParseLong(Sql.Incident.Created_ById),
            Created_At = Context.TryParseDateTime(Sql.Incident.CreateDate).OldIsNull(),
            Updated_ById = Context.TryParseLong(Sql.Incident.Updated_ById),
            Updated_At = Context.TryParseDateTime(Sql.Incident.UpdateDate).OldIsNull()
        };
    }

    /// <summary>
    /// The token is forwarded to LegacyParser.ListAsync together with the connection details.
    /// </summary>
    public static IAsyncEnumerable<Incident> ListAsync(
        String ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        var sql = Sql.Incident.List();
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
