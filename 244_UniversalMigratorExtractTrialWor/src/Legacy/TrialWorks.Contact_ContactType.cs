namespace UniversalMigrator.Extract.TrialWorks.Legacy;

#region Resources
// MatterParticipatingContact_ContactType
// TrialWorks 7.5-2010
// 6.6-2003

// Par 23504
// Database: ContactNames
// Table: Contact_ContactType

// Documentation
// v7.5-2010
/*

    ContactID          int           4 (10)    Primary Key
    MatterID_CaseTable int           4 (10)    Primary Key
    ContactTypeRoleID  int           4 (10)    Identifies contact type <primary key to Contact_ContactTypeRole>

    DO NOT MODIFY OR ADD/REMOVE ITEMS FROM THIS SCHEMA WITHOUT UPDATING Site.Create

*/

// v6.6-2003
/*
 
CREATE TABLE [da_dat_Case_Contact_Type] 
(
	[ID] [int] IDENTITY (1, 1) NOT NULL ,
	[Ordinal] [int] NOT NULL ,
	[CaseMatterID] [int] NOT NULL ,
	[IntakeMatterID] [int] NULL ,
	[ContactID] [int] NOT NULL ,
	[RoleTypeID] [int] NOT NULL 
) ON [PRIMARY]
GO
 
CREATE  UNIQUE  INDEX [TC_da_dat_Case_Contact_Type] ON [dbo].[da_dat_Case_Contact_Type]([ContactID], [CaseMatterID], [Ordinal]) WITH  IGNORE_DUP_KEY  ON [PRIMARY]
GO

 CREATE  INDEX [TC_da_dat_Case_Contact_Type_2] ON [dbo].[da_dat_Case_Contact_Type]([CaseMatterID], [ContactID]) WITH  FILLFACTOR = 80 ON [PRIMARY]
GO
*/
#endregion

using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

/// <summary>
/// One row of Contact_ContactType assigning a contact type role to a contact on a case. ContactID
/// and MatterID_CaseTable are non-nullable here because the schema lists both as primary key
/// columns.
/// </summary>
internal record MatterParticipatingContact_ContactType
:
    LegacyRecord<Int64>
{
    public required Int64 ContactId { get; init; }
    public required Int64 MatterId_CaseTable { get; init; }
    /// <summary>
    /// Refers to the primary key of Contact_ContactTypeRole.
    /// </summary>
    public required Int64 ContactTypeRoleId { get; init; }

    /// <summary>
    /// Adds nothing beyond the base display, since this record has no name-like field to show.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder
        (
            DisplayBuilder Builder
        )
    {
        return base.GetDebuggerDisplayBuilder(Builder);
    }

    private static MatterParticipatingContact_ContactType Parser(DataReaderParserContext Context) =>
        new()
        {
            Id = Context.TryParseLong("Id"),
            ContactId = Context.TryParseLong("ContactId"),
            MatterId_CaseTable = Context.TryParseLong("MatterId_CaseTable"),
            ContactTypeRoleId = Context.TryParseLong("ContactTypeRoleId"),
        };

    public static IAsyncEnumerable<MatterParticipatingContact_ContactType> ListAsync
        (
            String ConnectionString,
            DatabaseConnectionType ConnectionType,
            CancellationToken Token = default
        )
    {
        // ID is selected even though the documented schema gives ContactID and MatterID_CaseTable
        // as the key, and the results are ordered by it.
        var command =
            """
            SELECT
                ID,
                ContactID,
                MatterID_CaseTable,
                ContactTypeRoleID
            FROM
                Contact_ContactType
            ORDER BY
                ID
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
        Result.Append(nameof(MatterParticipatingContact_ContactType));
        Result.Append(" { ");

        if (PrintMembers(Result))
        {
            Result.Append(' ');
        }

        Result.Append('}');
        return Result.ToString();
    }

    /// <summary>
    /// Prints all three keys; returning true tells ToString to add the trailing space before the
    /// closing brace.
    /// </summary>
    protected override Boolean PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append("ContactId = ");
        builder.Append(ContactId.ToString());

        builder.Append(", MatterId_CaseTable = ");
        builder.Append(MatterId_CaseTable.ToString());

        builder.Append(", ContactTypeRoleId = ");
        builder.Append(ContactTypeRoleId.ToString());

        return true;
    }
}
