/*
 * Registers with the base database class the list reader of each legacy record type that this
 * extract reads. The only member builds the reader collection, and each entry passes one record
 * type's static ListAsync as a method group.
 */
using UniversalMigrator.Extract.Affinity.Legacy;

namespace UniversalMigrator.Extract.Affinity;

/// <summary>
/// The practice database: the readers of the record types that the agents and caches list.
/// </summary>
internal class LegacyDatabase : LegacyDatabaseBase
{
	/// <summary>
	/// A fresh collection is built on every call. A record type with no entry here gets no reader
	/// from this class.
	/// </summary>
	protected override LegacyDatabaseInvokers GetSources() => new()
	{
		{ BankAccount.ListAsync },
		{ BillingPlanOptions.ListAsync },
		{ Client.ListAsync },
		{ Contact.ListAsync },
		{ ContactTypeOptions.ListAsync },
		{ CountryOptions.ListAsync },
		{ CustomRate.ListAsync },
		{ DocumentCategory.ListAsync },
		{ DocumentCategoryAssignment.ListAsync },
		{ DocumentFile.ListAsync },
		{ EmployeeDepartmentOptions.ListAsync },
		{ ExpenseEntry.ListAsync },
		{ ExpenseTemplate.ListAsync },
		{ ExpenseTemplateType.ListAsync },
		{ Invoice.ListAsync },
		{ Matter.ListAsync },
		{ MatterComment.ListAsync },
		{ MatterLocation.ListAsync },
		{ MatterNote.ListAsync },
		{ MatterParticipatingContact.ListAsync },
		{ PracticeArea.ListAsync },
		{ PracticeAreaGroup.ListAsync },
		{ PrecedentFile.ListAsync },
		{ TimeEntry.ListAsync },
		{ TimeEntryTemplate.ListAsync },
		{ TimeEntryTemplateType.ListAsync },
		{ TrustTransaction.ListAsync },
		{ User.ListAsync },
	};
}
