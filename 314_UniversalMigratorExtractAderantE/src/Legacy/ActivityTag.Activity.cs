/*
 * Reads every row of the TimeTaken.Code table into ActivityTagActivity records keyed by the code
 * string. ListAsync hands the query and the row Parser to LegacyParser.ListAsync and returns that
 * call's asynchronous sequence.
 */
using System.Collections.Generic;
using System.Threading;

namespace UniversalMigrator.Extract.AderantExpert.Legacy;

internal record ActivityTagActivity : ActivityTag<string>
{
    // -----------------------------------------------------------------------------------------------------------------
    #region ListAsync
    private static ActivityTagActivity Parser(System.Data.DataReaderParserContext Context)
    {
        // The Code column serves as both Id and ReferenceCode, and every row gets the fixed set
        // code ACTIVITIES; IsActive comes from the Inactive column rather than being fixed.
        return new ActivityTagActivity
        {
            Id = Context.TryParseString(@"Code", true),
            IsActive = Context.IsNotInactive(@"Inactive"),
            Set_ReferenceCode = @"ACTIVITIES",
            ReferenceCode = Context.TryParseString(@"Code", true),
            Subject = Context.TryParseString(@"Description", true),
            Updated_At = Context.Last_Modified(@"LastAmendmentMade")
        };
    }

    public static IAsyncEnumerable<ActivityTagActivity> ListAsync(string ConnectionString,
        Storage.DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Column names here must match the ones Parser reads; with no ORDER BY, rows come in
        // whatever order the database returns.
        var sql = @"SELECT Code, Description, Inactive, LastAmendmentMade
FROM TimeTaken.Code";

        return Storage.Legacy.LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
    #endregion
}
