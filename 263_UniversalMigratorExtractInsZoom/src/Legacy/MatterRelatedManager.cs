/*
 * Reads the managers assigned to each matter from the legacy database as matter and user pairs.
 * ListAsync looks up the Matter_Manager_List command and hands it, with Parser, to
 * LegacyParser.ListAsync. Parser resolves the matter id through Context.MatterId and the manager
 * through Context.UserId, then takes the applicant audit columns.
 */
using UniversalMigrator.Extract.InsZoom.Legacy.Database;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.InsZoom.Legacy;

using static UniversalMigrator.Extract.InsZoom.Legacy.Database.LegacyNames;

/// <summary>
/// Keyed by a two-string tuple of matter id then user id, so equal ids need both to match.
/// </summary>
internal record MatterRelatedManager : LegacyBase<(string Matter_Id, string User_Id)>
{
    public required string Matter_Id { get; init; }
    public required string User_Id { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base
            .GetDebuggerDisplayBuilder(Builder)
            .Postfix
            .AddExpression(Matter_Id, User_Id);
    }

    /// <summary>
    /// Each id is parsed once into a local and reused, so Id, Matter_Id and User_Id always carry
    /// the same values, in the order the key tuple declares.
    /// </summary>
    private static MatterRelatedManager Parser(DataReaderParserContext Context)
    {
        var Matter_Id = Context.MatterId(Get(Member.Matter_MatterUniqueID));
        var User_Id = Context.UserId(Get(Member.Matter_Manager_UniqueID));

        return new()
        {
            Id = (Matter_Id, User_Id),
            Matter_Id = Matter_Id,
            User_Id = User_Id,

            Created_At = Context.Created_At(Get(Member.Matter_Applicant_DateCreated)),
            Created_By = Context.Created_By(Get(Member.Matter_Applicant_CreatedBy)),
            Updated_At = Context.Updated_At(Get(Member.Matter_Applicant_ModifiedDate)),
            Updated_By = Context.Updated_By(Get(Member.Matter_Applicant_ModifiedBy)),
        };
    }

    public static IAsyncEnumerable<MatterRelatedManager> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var Command = Get(SQLCommand.Matter_Manager_List);
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Command, Token);
    }

}
