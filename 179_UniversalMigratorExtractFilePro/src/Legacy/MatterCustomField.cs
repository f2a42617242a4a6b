/*
 * Reads rows of the Matters table into records that pair a practice-area reference code with
 * seventy custom definition names. ListAsync hands the SQL text and the static Parser to
 * LegacyParser.ListAsync, and Parser reads columns by the same names the SELECT lists.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FilePro.Legacy;

record MatterCustomField : LegacyRecord<string>
{
    public required string Subject { get; init; }

    /// <summary>
    /// Keys run from 1 to 70 and match the numeric suffix of the MCD column each value came from.
    /// </summary>
    public required ImmutableDictionary<long, string> Custom_Definition_Names { get; init; }

    /// <summary>
    /// Adds Subject, the practice-area code, to the base debugger display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject);
    }

    static MatterCustomField Parser(DataReaderParserContext Context)
    {
        var custom_Definition_Names = new Dictionary<long, string>();

        // The inclusive bound gives exactly 70 entries; for example, i = 7 reads column "MCD7" and
        // stores it under key 7.
        for (int i = 1; i <= 70; i++)
            custom_Definition_Names[i] = Context.TryParseString($"MCD{i}", true);

        // This one value fills both Id and Subject, so the two always match.
        var reference_Code = Context.TryParseString("PA_Ref_Code", true);

        var result = new MatterCustomField
        {
            Id = reference_Code,
            Subject = reference_Code,
            Custom_Definition_Names = custom_Definition_Names.ToImmutableDictionary()
        };

        return result;
    }

    public static IAsyncEnumerable<MatterCustomField> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The MCD1 to MCD70 columns here must stay in step with the parser loop's 1 to 70 range.
        var statement = "SELECT MCD1, MCD2, MCD3, MCD4, MCD5, MCD6, MCD7, MCD8, MCD9, MCD10, MCD11, MCD12, MCD13, MCD14, MCD15, MCD16, MCD17, MCD18, MCD19, MCD20, MCD21, MCD22, MCD23, MCD24, MCD25, MCD26, MCD27, MCD28, MCD29, MCD30, MCD31, MCD32, MCD33, MCD34, MCD35, MCD36, MCD37, MCD38, MCD39, MCD40, MCD41, MCD42, MCD43, MCD44, MCD45, MCD46, MCD47, MCD48, MCD49, MCD50, MCD51, MCD52, MCD53, MCD54, MCD55, MCD56, MCD57, MCD58, MCD59, MCD60, MCD61, MCD62, MCD63, MCD64, MCD65, MCD66, MCD67, MCD68, MCD69, MCD70, REF_CODE, PA_Ref_Code FROM Matters";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, statement, Token);
    }
}
