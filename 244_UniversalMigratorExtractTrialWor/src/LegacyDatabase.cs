/*
 * Names the TrialWorks record types this database loads. GetSources builds a
 * LegacyDatabaseInvokers through a collection initializer, and each braced entry hands one type's
 * static ListAsync method group to the collection's Add. The 49 entries stand in ordinal order of
 * type name, where an underscore sorts after every capital letter, so Contact_AdverseParty follows
 * ContactCategory_Contacts.
 */
using UniversalMigrator.Extract.TrialWorks.Legacy;

namespace UniversalMigrator.Extract.TrialWorks;

/// <summary>
/// A record type not listed gets no loader from this class, so adding one means adding its
/// ListAsync entry; the Documents_ entries alone make up 22 of the 49.
/// </summary>
internal class LegacyDatabase : LegacyDatabaseBase
{
	/// <summary>
	/// Registers the list loaders for each legacy record type this database reads.
	/// </summary>
	protected override LegacyDatabaseInvokers GetSources() => new()
	{
		{ Activity_Expense.ListAsync },
		{ Activity_Time.ListAsync },
		{ CommunicationParticipatingEmail_MailAddress.ListAsync },
		{ ContactAddress_ContactPostalAddress.ListAsync },
		{ ContactCategory_AdverseParty.ListAsync },
		{ ContactCategory_Contacts.ListAsync },
		{ Contact_AdverseParty.ListAsync },
		{ Contact_Client.ListAsync },
		{ Contact_Contacts.ListAsync },
		{ Contact_OtherAtty.ListAsync },
		{ DocumentCategory_DocCategories.ListAsync },
		{ Documents_Ancillary.ListAsync },
		{ Documents_Appeals.ListAsync },
		{ Documents_ContactDocuments.ListAsync },
		{ Documents_Correspondence.ListAsync },
		{ Documents_Damages.ListAsync },
		{ Documents_DemandSubTable.ListAsync },
		{ Documents_Depo.ListAsync },
		{ Documents_DiscTable.ListAsync },
		{ Documents_Discovery.ListAsync },
		{ Documents_Expense.ListAsync },
		{ Documents_Hearings.ListAsync },
		{ Documents_Insurance.ListAsync },
		{ Documents_Intake.ListAsync },
		{ Documents_Liens.ListAsync },
		{ Documents_Mail.ListAsync },
		{ Documents_Medical.ListAsync },
		{ Documents_Memo.ListAsync },
		{ Documents_Pleadings.ListAsync },
		{ Documents_Research.ListAsync },
		{ Documents_Subpoena.ListAsync },
		{ Documents_TrialMaterial.ListAsync },
		{ Documents_WitnessInterview.ListAsync },
		{ EventEntryAssignedToUser_DocketAssignedTo.ListAsync },
		{ EventEntry_Docket.ListAsync },
		{ MatterCustomFieldValue_CaseMarketing.ListAsync },
		{ MatterCustomFieldValue_Sol.ListAsync },
		{ MatterCustomFieldValue_Style.ListAsync },
		{ MatterNote_Note.ListAsync },
		{ MatterParticipatingContactRole_ContactTypes.ListAsync },
		{ MatterParticipatingContact_CaseContact.ListAsync },
		{ MatterParticipatingContact_ContactType.ListAsync },
		{ MatterStage_CaseStatusTypes.ListAsync },
		{ Matter_CaseTable.ListAsync },
		{ Matter_Intake.ListAsync },
		{ Office.ListAsync },
		{ PracticeArea_CaseType.ListAsync },
		{ User_UserNameTable.ListAsync },
		{ User_UserTable.ListAsync },
	};
}
