/*
 * Holds the enums that label legacy records by category, status, communication kind, participant
 * and picklist. Each reserves 0 as Unknown, which is also the default value of any field or cast
 * that was never set.
 */
namespace UniversalMigrator.Extract.PeldaRix.Legacy;

internal enum ActivityCategoryType {
	Unknown = 0,
	Activity = 1,
	Task = 2,
	Time = 3
}

internal enum ActivityStatus {
	Unknown = 0,
	Billed = 1,
	Deleted = 2,
	Pending = 3,
	Released = 4,
	OnPrebill = 5,
	WIP = 6
}

internal enum CommunicationKind {
	Unknown = 0,
	Phone = 1,
	Message = 2,
	Email = 3
}

/// <summary>
/// Unlike the other enums this one is public, so it can appear in members visible outside this
/// assembly.
/// </summary>
public enum LienLopType {
	Unknown = 0,
	Lien = 1,
	LetterOfProtection = 2
}

internal enum MatterParticipantRole {
	Unknown = 0,
	Unknown_A = 1,
	Unknown_L = 2
}

internal enum MatterParticipantType {
	Unknown = 0,
	LegalEntity = 1,
	User = 2
}

internal enum PicklistType {
	Unknown = 0,
	AddressType = 1,
	CalendarEntryLocation = 2,
	CalendarEntryStatus = 3,
	/// <summary>
	/// Scheduled and unscheduled calendar entry types are two separate picklists.
	/// </summary>
	CalendarEntryType_Scheduled = 4,
	CalendarEntryType_Unscheduled = 5,
	ExpenseActivityCategory = 6,
	MatterStage = 7,
	DocumentCategory = 8,
	Holiday = 9,
	Role = 10,
	ServiceType = 11,
	SettlementType = 12,
	SpecialDamages = 13,
	StaffRole = 14,
	PracticeArea = 15,
	TaskType = 16
}
