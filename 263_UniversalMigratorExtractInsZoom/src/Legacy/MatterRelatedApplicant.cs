/*
 * Reads the applicants linked to each matter from the legacy database, one record per matter and
 * contact pair. ListAsync looks up the Matter_Applicant_List command and hands it, with Parser, to
 * LegacyParser.ListAsync. Parser reads the matter and applicant contact columns through Context
 * and takes the applicant created and modified audit columns.
 */
using UniversalMigrator.Extract.InsZoom.Legacy.Database;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.InsZoom.Legacy;

using static UniversalMigrator.Extract.InsZoom.Legacy.Database.LegacyNames;

/// <summary>
/// Keyed by a two-string tuple, so two records have equal ids only when both strings match.
/// </summary>
internal record MatterRelatedApplicant : LegacyBase<(string Matter_Id, string Contact_Id)>
{
    public required string Matter_Id { get; init; }
    public required string Contact_Id { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base
            .GetDebuggerDisplayBuilder(Builder)
            .Postfix
            .AddExpression(Matter_Id, Contact_Id);
    }

    /// <summary>
    /// Each id column is parsed twice, once for the Id tuple and once for its own property.
    /// </summary>
    private static MatterRelatedApplicant Parser(DataReaderParserContext Context) => new()
    {
        Id = (Contact_Id: Context.ContactId(Get(Member.Matter_Applicant_ApplicantContactID)), Matter_Id: Context.MatterId(Get(Member.Matter_MatterUniqueID))),
        Matter_Id = Context.MatterId(Get(Member.Matter_MatterUniqueID)),
        Contact_Id = Context.ContactId(Get(Member.Matter_Applicant_ApplicantContactID)),

        Created_At = Context.Created_At(Get(Member.Matter_Applicant_DateCreated)),
        Created_By = Context.Created_By(Get(Member.Matter_Applicant_CreatedBy)),
        Updated_At = Context.Updated_At(Get(Member.Matter_Applicant_ModifiedDate)),
        Updated_By = Context.Updated_By(Get(Member.Matter_Applicant_ModifiedBy)),
    };

    public static IAsyncEnumerable<MatterRelatedApplicant> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var Command = Get(SQLCommand.Matter_Applicant_List);
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Command, Token);
    }

}
