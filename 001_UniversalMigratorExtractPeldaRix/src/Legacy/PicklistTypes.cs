/*
 * Maps legacy picklist name strings to PicklistType values for the PicklistItem1 parser.
 */
namespace UniversalMigrator.Extract.PeldaRix.Legacy;

internal static class PicklistTypes
{
	/// <summary>
	/// Matching ignores case because the input is upper-cased first, so "calentrytypen" gives
	/// CalendarEntryType_Unscheduled. Null, empty or unlisted names all fall through to Unknown.
	/// </summary>
	public static PicklistType Parse(string? Input) =>
		Input?.ToUpperInvariant() switch
		{
			"ADVTYPE" => PicklistType.AddressType,
			"CALENTRYLOC" => PicklistType.CalendarEntryLocation,
			"CALENTRYSTATUS" => PicklistType.CalendarEntryStatus,
			"CALENTRYTYPEN" => PicklistType.CalendarEntryType_Unscheduled,
			"CALENTRYTYPES" => PicklistType.CalendarEntryType_Scheduled,
			"CDEXPACTCAT" => PicklistType.ExpenseActivityCategory,
			"CDMATTERSTAGE" => PicklistType.MatterStage,
			"CDPRACTICEAREA" => PicklistType.PracticeArea,
			"DOCCAT" => PicklistType.DocumentCategory,
			"HOLIDAY" => PicklistType.Holiday,
			"ROLETYPE" => PicklistType.Role,
			"SCHTASKTYPE" => PicklistType.ServiceType,
			"STAFFROLE" => PicklistType.StaffRole,
			"STLMTTYPE" => PicklistType.SettlementType,
			"TASKTYPE" => PicklistType.TaskType,
			"XTYPE" => PicklistType.SpecialDamages,
			_ => PicklistType.Unknown
		};
}
