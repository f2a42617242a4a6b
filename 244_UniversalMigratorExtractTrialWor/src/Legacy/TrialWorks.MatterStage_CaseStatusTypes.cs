/*
 * Reads case status types from the CaseStatusTypes table, a reference list whose rows carry only a
 * name and a description. Parser reads each row, and because the query selects no separate key
 * column, the name itself becomes the record's Id. ListAsync hands the query and Parser to
 * LegacyParser.ListAsync and gets back an async sequence ordered by name.
 */
namespace UniversalMigrator.Extract.TrialWorks.Legacy;

#region Resources
// MatterStage_CaseStatusTypes
// TrialWorks 7.5-2010

// Reference/Code database/Non-code: Reference
// Database: Matters
// Table: CaseStatusTypes

// Documentation
// v7.5-2010
/*

    Subject            char      64 (64)        Name of status
    Description        char     255 (255)       Description of status

    DO NOT MODIFY OR ADD/REMOVE ITEMS FROM THIS SCHEMA WITHOUT UPDATING Site.Create

*/
#endregion

using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

internal record MatterStage_CaseStatusTypes
:
    LegacyRecord<String>
{
    public required String Subject { get; init; }
    public required String Description { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder
        (
            DisplayBuilder Builder
        )
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);
    }

    private static MatterStage_CaseStatusTypes Parser(DataReaderParserContext Context)
    {
        // Subject is read once and used for both Id and Subject, so the key always equals the
        // name.
        var Subject = Context.TryParseString("Subject", true);

        return new()
        {
            Id = Subject,
            Subject = Subject,
            Description = Context.TryParseString("Description", true),
        };
    }

    public static IAsyncEnumerable<MatterStage_CaseStatusTypes> ListAsync
        (
            String ConnectionString,
            DatabaseConnectionType ConnectionType,
            CancellationToken Token = default
        )
    {
        // Sorting by Subject also sorts by the key.
        var command =
            """
            SELECT
                Subject,
                Description
            FROM
                CaseStatusTypes
            ORDER BY
                Subject
            """;

        return LegacyParser.ListAsync
            (
                ConnectionString,
                ConnectionType,
                Parser,
                command,
                Token
            );
    }

    public override String ToString()
    {
        var Result = new StringBuilder();
        Result.Append(nameof(MatterStage_CaseStatusTypes));
        Result.Append(" { ");

        // PrintMembers here always returns true, so the output ends with a space before the
        // closing brace.
        if (PrintMembers(Result))
        {
            Result.Append(' ');
        }

        Result.Append('}');
        return Result.ToString();
    }

    protected override Boolean PrintMembers(StringBuilder builder)
    {
        // The comma goes in only when the base wrote members, so no separator leads the list.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append("Subject = ");
        builder.Append(Subject);

        builder.Append(", Description = ");
        builder.Append(Description);

        // Returning true tells ToString that members were written.
        return true;
    }
}
