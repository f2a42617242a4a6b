/*
 * Reads the main contact company of each matter from the legacy database as matter and company
 * pairs. ListAsync looks up the Matter_MainContact_List command and hands it, with Parser, to
 * LegacyParser.ListAsync. Parser turns the main contact column into Company_Id through
 * Context.ContactId, the same helper that parses applicant contact ids.
 */
using UniversalMigrator.Extract.InsZoom.Legacy.Database;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.InsZoom.Legacy;

using static UniversalMigrator.Extract.InsZoom.Legacy.Database.LegacyNames;

/// <summary>
/// Keyed by a two-string tuple, so two records have equal ids only when both strings match.
/// </summary>
internal record MatterRelatedCompany : LegacyBase<(string Matter_Id, string Company_Id)>
{
    public required string Matter_Id { get; init; }
    public required string Company_Id { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base
            .GetDebuggerDisplayBuilder(Builder)
            .Postfix
            .AddExpression(Matter_Id, Company_Id);
    }

    /// <summary>
    /// Audit fields come from the Matter_Applicant created and modified columns, not from main
    /// contact columns.
    /// </summary>
    private static MatterRelatedCompany Parser(DataReaderParserContext Context) => new()
    {
        Id = (Company_Id: Context.ContactId(Get(Member.Matter_MainContact_MainContactID)), Matter_Id: Context.MatterId(Get(Member.Matter_MatterUniqueID))),
        Matter_Id = Context.MatterId(Get(Member.Matter_MatterUniqueID)),
        Company_Id = Context.ContactId(Get(Member.Matter_MainContact_MainContactID)),

        Created_At = Context.Created_At(Get(Member.Matter_Applicant_DateCreated)),
        Created_By = Context.Created_By(Get(Member.Matter_Applicant_CreatedBy)),
        Updated_At = Context.Updated_At(Get(Member.Matter_Applicant_ModifiedDate)),
        Updated_By = Context.Updated_By(Get(Member.Matter_Applicant_ModifiedBy)),
    };

    public static IAsyncEnumerable<MatterRelatedCompany> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var Command = Get(SQLCommand.Matter_MainContact_List);
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Command, Token);
    }

}
