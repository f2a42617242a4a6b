// The text of these tables is not in this repository: the field names that split a contact's e-mail
// addresses from its custom fields, the query texts of the ProTempus reader, and the id parts, names
// and symbols of its agents. Each constant or property gives its own name.
namespace UniversalMigrator.Extract.ProTempus
{
	internal static class Resources
	{
		public const string Protempus_Migration__Email = nameof(Protempus_Migration__Email);
		public const string Protempus_Migration__Originator = nameof(Protempus_Migration__Originator);
		public const string Protempus_Migration__AdditionalField__DoingBusinessAs = nameof(Protempus_Migration__AdditionalField__DoingBusinessAs);
		public const string Protempus_Migration__AdditionalField__EmployerName = nameof(Protempus_Migration__AdditionalField__EmployerName);
		public const string Protempus_Migration__AdditionalField__Originator = nameof(Protempus_Migration__AdditionalField__Originator);
		public const string Protempus_Migration__AdditionalField__SpouseName = nameof(Protempus_Migration__AdditionalField__SpouseName);
	}
}

namespace UniversalMigrator.Extract.ProTempus.Agents
{
	/// <summary>
	/// The id parts of a contact's addresses, numbers and notes, its note file and the name of an
	/// unknown person.
	/// </summary>
	internal static class TmpStrings
	{
		public const string UnknownName = nameof(UnknownName);
		public const string AddressHomeId = nameof(AddressHomeId);
		public const string AddressWorkId = nameof(AddressWorkId);
		public const string PhoneCellId = nameof(PhoneCellId);
		public const string PhoneFaxId = nameof(PhoneFaxId);
		public const string PhoneHomeId = nameof(PhoneHomeId);
		public const string PhoneOther1Id = nameof(PhoneOther1Id);
		public const string PhoneOther2Id = nameof(PhoneOther2Id);
		public const string PhonePagerId = nameof(PhonePagerId);
		public const string PhoneWorkId = nameof(PhoneWorkId);
		public const string ContactContents_Id = nameof(ContactContents_Id);
		public const string ContactNotePath = nameof(ContactNotePath);
	}

	/// <summary>
	/// The id of a practice area without one and the status of an active user.
	/// </summary>
	internal static class Symbols
	{
		public const string PracticeAreaPrefix = nameof(PracticeAreaPrefix);
		public const string ActiveAttorEmployeePostfix = nameof(ActiveAttorEmployeePostfix);
	}
}

namespace UniversalMigrator.Extract.ProTempus.Legacy
{
	/// <summary>
	/// The queries of the matter, participant, note, payment and practice-area records.
	/// </summary>
	internal static class Matter_lsqx
	{
		public const string SqlQuery = nameof(SqlQuery);
	}

	internal static class MatterParticipatingContact_ilbw
	{
		public const string SqlQuery = nameof(SqlQuery);
	}

	internal static class Note_dvro
	{
		public const string SqlQuery = nameof(SqlQuery);
	}

	internal static class Payment_zxpy
	{
		public const string SqlQuery = nameof(SqlQuery);
	}

	internal static class PracticeArea_vgki
	{
		public const string SqlQuery = nameof(SqlQuery);
	}
}

namespace UniversalMigrator.Storage
{
	/// <summary>
	/// The kind that keys a contact's general custom field value.
	/// </summary>
	internal static class CustomFieldValueKinds
	{
		public const string General = nameof(General);
	}
}
