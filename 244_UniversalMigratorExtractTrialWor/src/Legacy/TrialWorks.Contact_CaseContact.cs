namespace UniversalMigrator.Extract.TrialWorks.Legacy;

#region Resources
// MatterParticipatingContact_CaseContact
// TrialWorks 7.5-2010
// 6.6-2003

// Database: ContactNames
// Table: Contact_CaseContact

// Documentation
// v7.5-2010
/*

    MatterID_CaseTable   int      4 (10)  Foreign key from CaseTable

    ContactID            int      4 (10)  Foreign Key for Contact
    MatterID_Intake      int      4 (10)  Foreign key from Intake
    Party                int      4 (10) 
    Role                 int      4 (10)  Role of the contact
    Account              char    10 (64)  Account associated with the relationship.
    ID                   int      4 (10)  Primary Key 
    MultiBillID          int      4 (10)  Key to multi-bill status for client
    BillingFlags1        int      4 (10)  Flags indicating whether the item were exported to billing tables.
    BillingFlags2        int      4 (10)  Reserved for future use
    BillCount            int      4 (10)  The number of times that this item has been exported to a billing system.
    Paid                 money    8  ()  Paid amount
 
    DO NOT MODIFY OR ADD/REMOVE ITEMS FROM THIS SCHEMA WITHOUT UPDATING Site.Create

    Notes
    1) Either MatterID_CaseTable will be filled in or MatterID_Intake and lead table.
       If both filled in it is normally a closed case with a matching intake record.
    2) The remaining data is normally filled in but not always
    3) The account is the additionals account for the user, not necessarily the default account.
    4) The role is the primary role stored as an index.

*/

// v6.6-2003
/*

CREATE TABLE [da_dat_Case_Contact] 
(
	[ContactID] [int] NOT NULL ,
	[Ordinal] [int] NOT NULL ,
	[CaseMatterID] [int] NULL ,
	[IntakeMatterID] [int] NULL ,
	[ID] [int] IDENTITY (1, 1) NOT NULL ,
	[Party] [int] NULL ,
	[Role] [int] NOT NULL ,
	[Notes] [text] COLLATE SQL_Latin1_General_CP1_CI_AS NULL 
) ON [PRIMARY]
GO
 
CREATE  UNIQUE  INDEX [TC_da_dat_Case_Contact] ON [dbo].[da_dat_Case_Contact]([CaseMatterID], [ContactID], [Ordinal]) WITH  IGNORE_DUP_KEY  ON [PRIMARY]
GO

 CREATE  INDEX [TC_da_dat_Case_Contact_2] ON [dbo].[da_dat_Case_Contact]([ContactID], [CaseMatterID]) WITH  FILLFACTOR = 80 ON [PRIMARY]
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
/// One row of Contact_CaseContact linking a contact to a case, an intake, or both, with the role,
/// party and account for that link.
/// </summary>
internal record MatterParticipatingContact_CaseContact
:
    LegacyRecord<Int64>
{
    public required Int64 ContactId { get; init; }
    /// <summary>
    /// Both matter keys are nullable because a row may name only a case, only an intake, or both
    /// when a closed case has a matching intake.
    /// </summary>
    public required Int64? MatterId_CaseTable { get; init; }
    public required Int64? MatterId_Intake { get; init; }

    /// <summary>
    /// Party, Role and Account are read as text even though Party and Role are integer columns, so
    /// the role index stays in its raw form here.
    /// </summary>
    public required String? Party { get; init; }
    public required String? Role { get; init; }
    public required String? Account { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder
        (
            DisplayBuilder Builder
        )
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Role);
    }

    /// <summary>
    /// The column names passed here differ in case from the SELECT list; the parser context is
    /// expected to match them without regard to case.
    /// </summary>
    private static MatterParticipatingContact_CaseContact Parser(DataReaderParserContext Context) =>
        new()
        {
            Id = Context.TryParseLong("Id"),
            ContactId = Context.TryParseLong("ContactId"),
            MatterId_CaseTable = Context.TryParseLong("MatterId_CaseTable").ZeroIsNull(),
            MatterId_Intake = Context.TryParseLong("MatterId_Intake").ZeroIsNull(),
            Role = Context.TryParseString("Role", true),
            Party = Context.TryParseString("Party", true),
            Account = Context.TryParseString("Account", true),
        };

    public static IAsyncEnumerable<MatterParticipatingContact_CaseContact> ListAsync
        (
            String ConnectionString,
            DatabaseConnectionType ConnectionType,
            CancellationToken Token = default
        )
    {
        // Only the linking columns are read; the billing columns and Paid are left out of the
        // extract.
        var command =
            """
            SELECT
                ID,
                ContactID,
                MatterID_CaseTable,
                MatterID_Intake,
                Role,
                Party,
                Account
            FROM
                Contact_CaseContact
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

    /// <summary>
    /// Overridden by hand so the output names the record and lists its own members after the base
    /// members, in the same shape as the generated record ToString.
    /// </summary>
    public override String ToString()
    {
        var Result = new StringBuilder();
        Result.Append(nameof(MatterParticipatingContact_CaseContact));
        Result.Append(" { ");

        if (PrintMembers(Result))
        {
            Result.Append(' ');
        }

        Result.Append('}');
        return Result.ToString();
    }

    /// <summary>
    /// A comma is added only when the base printed something, so the list never starts with a
    /// separator. Null strings append nothing, so a missing Role prints as "Role = ".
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

        builder.Append(", MatterId_Intake = ");
        builder.Append(MatterId_Intake.ToString());

        builder.Append(", Party = ");
        builder.Append(Party);

        builder.Append(", Role = ");
        builder.Append(Role);

        builder.Append(", Account = ");
        builder.Append(Account);

        return true;
    }
}
