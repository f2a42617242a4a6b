/*
 * Registers the ListAsync reader of each case record type as a source of the legacy database, so
 * that agents and caches can list records through one place.
 */
using UniversalMigrator.Extract.CaseAdvantage.Legacy;

namespace UniversalMigrator.Extract.CaseAdvantage;

/// <summary>
/// The case database: the readers of the record types that the agents and caches list.
/// </summary>
internal class LegacyDatabase : LegacyDatabaseBase
{
	/// <summary>
	/// Builds a new invoker collection on each call: every braced entry is passed to the
	/// collection's Add method. Adding or removing a record type here changes which readers the
	/// collection holds.
	/// </summary>
	protected override LegacyDatabaseInvokers GetSources() => new()
	{
		{ CalendarEntry_Appointment.ListAsync },
		{ CalendarEntry_Hearing.ListAsync },
		{ CalendarEntry_Motion.ListAsync },
		{ Contact_Arbitrator.ListAsync },
		{ Contact_Client.ListAsync },
		{ Contact_Company.ListAsync },
		{ Contact_MedicalProvider.ListAsync },
		{ Contact_Misc.ListAsync },
		{ Contact_Person.ListAsync },
		{ ExpenseActivity_Medical.ListAsync },
		{ ExpenseActivity_Misc.ListAsync },
		{ Matter.ListAsync },
		{ MatterCustomFieldValue_Accident.ListAsync },
		{ MatterNote.ListAsync },
		{ MatterParticipatingContact_Arbitrator.ListAsync },
		{ MatterParticipatingContact_Medical.ListAsync },
		{ MatterParticipatingContact_Standard.ListAsync },
		{ Office.ListAsync },
		{ PhoneType.ListAsync },
		{ TaskEntry.ListAsync },
		{ TaskEntry_Subpoena_MedicalProvider.ListAsync },
		{ User.ListAsync },
	};
}
