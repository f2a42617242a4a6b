/*
 * Reads every row of the Subject table and turns each into a MatterStage record. ListAsync hands
 * its query and the private Parser, cast to a DataReaderParserFactory, to LegacyParser.ListAsync,
 * which calls Parser once per row with a context for that row.
 */
namespace UniversalMigrator.Extract.InsZoom.Legacy;

using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

internal record MatterStage : LegacyBase<string>
{
    public required string Subject { get; init; }

    public required string Country_Id { get; init; }

    /// <summary>
    /// The debugger display adds Subject after whatever the base builder already shows.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base
            .GetDebuggerDisplayBuilder(Builder)
            .Data
            .Add(this.Subject);
    }

    private static MatterStage Parser(
        DataReaderParserContext Context)
    {
        // The Stamp column feeds both Id and Updated_At, and Initials feeds both Created_By and
        // Updated_By.
        return new ()
        {
            Id = Context.Id("Legacy.Stamp"),
            Subject = Context.TryParseString(
                "Legacy.Subject",
                true),
            Country_Id = Context.TryParseString(
                "Legacy.Country_Id",
                true),
            Created_At = Context.Created_At("Legacy.Date"),
            Created_By = Context.Created_By("Legacy.Initials"),
            Updated_At = Context.Updated_At("Legacy.Stamp"),
            Updated_By = Context.Updated_By("Legacy.Initials")
        };
    }

    public static IAsyncEnumerable<MatterStage> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // There is no Where clause, so every row in Subject yields one record.
        var Query = @"
			Select
				S.Subject,
				S.Country_Id,
				S.Stamp,
				S.Date,
				S.Initials
			From
				Subject S";

        return LegacyParser.ListAsync(
            ConnectionString,
            ConnectionType,
            (DataReaderParserFactory<MatterStage, DataReaderParserContext>)Parser,
            Query,
            Token);
    }
}
