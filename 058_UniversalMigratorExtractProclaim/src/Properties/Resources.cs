// The text of these tables is not in this repository: the column names and query texts of the
// Proclaim reader (the generated Properties.Common and Resources of the original). Each constant
// gives its own name.
namespace UniversalMigrator.Extract.Proclaim.Properties;

internal static class Common
{
	public const string MatterIdColumn = nameof(MatterIdColumn);
	public const string PracticeAreaIdColumn = nameof(PracticeAreaIdColumn);
}

internal static class Resources
{
	public const string MatterIdColumn = nameof(MatterIdColumn);
	public const string ParticipantRoleIdColumn = nameof(ParticipantRoleIdColumn);
	public const string ContactIdColumn = nameof(ContactIdColumn);

	public const string UserIdColumn = nameof(UserIdColumn);
	public const string UserNameColumn = nameof(UserNameColumn);
	public const string UserEmailColumn = nameof(UserEmailColumn);
	public const string UserQuery = nameof(UserQuery);

	public const string PracticeAreaSubjectColumn = nameof(PracticeAreaSubjectColumn);
	public const string PracticeAreaQuery = nameof(PracticeAreaQuery);

	public const string ParticipantRoleSubjectColumn = nameof(ParticipantRoleSubjectColumn);
	public const string ParticipantRoleQuery = nameof(ParticipantRoleQuery);
}
