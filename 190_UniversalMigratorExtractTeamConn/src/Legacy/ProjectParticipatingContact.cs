/*
 * Loads every row of the PROJ_PART_CONT table as ProjectParticipatingContact records. ListAsync
 * passes a fixed SELECT, the connection details and the Parser delegate to LegacyParser.ListAsync,
 * which returns an asynchronous sequence. Parser turns each row into one record by reading columns
 * by name through DataReaderParserContext. The query's column list and the names Parser reads must
 * stay in step.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UniversalMigrator;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using System.Threading;
using System;

namespace UniversalMigrator.Extract.TeamConnect.Legacy;
using static ParsingExtensions;

/// <summary>
/// Every property here is required, so Parser, the only construction shown, must set each one; the
/// Id and audit members it also sets come from LegacyBase.
/// </summary>
internal record ProjectParticipatingContact 
    : LegacyBase
    , IEquatable<ProjectParticipatingContact>
{
    public required bool IsActive { get; init; }
    public required long? Application_Id { get; init; }
    public required long? Category_Id { get; init; }
    public required long? Version_Id { get; init; }
    public required long? Contact_Id { get; init; }
    public required long? Document_Folder_Id { get; init; }
    public required long? Note_Id { get; init; }
    public required long? Project_Id { get; init; }
    public required DateTime? Date_From { get; init; }
    public required DateTime? Date_Till { get; init; }

/// <summary>
/// Appends Contact_Id and Project_Id after whatever the base display shows, so a debugger view
/// identifies the link without expanding the record.
/// </summary>
public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
                .Postfix.AddExpression(Contact_Id, "Contact_Id")
                .Postfix.AddExpression(Project_Id, "Project_Id");
	}

    /// <summary>
    /// Each value is looked up by column name, so every name here must also appear in the SELECT in
    /// ListAsync.
    /// </summary>
    static ProjectParticipatingContact Parser(DataReaderParserContext Context)
    {
        return new ProjectParticipatingContact()
        {
            Id = Context.Id(@"PROJ_PART_CONT_ID"),
            IsActive = Context.IsActive(@"INACTIVE_FLAG"),
            Category_Id = Context.Category_Id(@"PART_CATG_ID"),
            Contact_Id = Context.ContactId(@"CONTACT_ID"),
            Project_Id = Context.Project_Id(@"PROJECT_ID"),
            Application_Id = Context.Application_Id(@"APPLICATION_ID"),
            Version_Id = Context.VersionId(@"VERSION_ID"),
            Document_Folder_Id = Context.DocumentFolder_Id(@"DOC_FOLDER_ID"),
            Note_Id = Context.Note_Id(@"NOTE_ID"),
            Date_From = Context.TryParseDateTime(@"DATE_FROM").OldIsNull(),
            Date_Till = Context.TryParseDateTime(@"DATE_TILL").OldIsNull(),
            Created_At = Context.Created_At(@"CREATE_DATE"),
            Created_By_Id = Context.Created_By_Id(@"CREATED_BY"),
            Created_OnBehalfOf_Id = Context.Created_OnBehalfOf_Id(@"INPUT_BY"),
            Updated_At = Context.Updated_At(@"LAST_UPD_DATE"),
            Updated_By_Id = Context.Created_By_Id(@"CREATED_BY"),
        };
    }

    public static IAsyncEnumerable<ProjectParticipatingContact> ListAsync(
        string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The query has no WHERE clause, so inactive rows are returned too and are carried through
        // IsActive rather than filtered out.
        const string SqlCommand = @"SELECT
            PROJ_PART_CONT_ID,
            INACTIVE_FLAG,
            PART_CATG_ID,
            CONTACT_ID,
            PROJECT_ID,
            APPLICATION_ID,
            VERSION_ID,
            DOC_FOLDER_ID,
            NOTE_ID,
            DATE_FROM,
            DATE_TILL,
            CREATE_DATE,
            CREATED_BY,
            INPUT_BY,
            LAST_UPD_DATE
        FROM PROJ_PART_CONT";

        return LegacyParser.ListAsync(
            ConnectionString, ConnectionType, Parser,
            SqlCommand,
            Token
        );
    }
}
