/*
 * Maps rows of User_Category to records keyed by their reference code, each with the numeric UID,
 * a subject and an active flag. ListAsync streams the rows through Parser, and the debugger
 * display shows the subject.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.IManage.Legacy;

/// <remarks>
/// Abbreviation: UC
/// </remarks>
internal record UserCategory : LegacyRecord<string>
{
    /// <summary>
    /// UC_UID, the value that UserCategoryParticipant rows use to refer to a category.
    /// </summary>
    public required long Id_Alternate { get; init; }
    public required string ReferenceCode { get; init; }
    public required string Subject { get; init; }
    public required bool IsActive { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject)
        ;
    }

    static UserCategory Parser(DataReaderParserContext Context)
    {
        return new()
        {
            Id = Context.TryParseString("UC_Reference_Code", false),
            Id_Alternate = Context.TryParseLong("UC_UID"),
            ReferenceCode = Context.TryParseString("UC_Reference_Code", true),
            Subject = Context.TryParseString("UC_Subject", true),
            IsActive = Context.TryParseBoolYN("UC_Active")
        };
    }

    public static IAsyncEnumerable<UserCategory> ListAsync(string ConnectionString,
                                                           DatabaseConnectionType ConnectionType,
                                                           CancellationToken Token = default)
    {
        const string query = /*lang=sql*/ @"SELECT
          UC_UID,
          UC_Reference_Code,
          UC_Subject,
          UC_Active
        FROM User_Category";
        return ConnectionString.ListAsync(ConnectionType,
                                          Parser,
                                          query,
                                          Token: Token);
    }
}
