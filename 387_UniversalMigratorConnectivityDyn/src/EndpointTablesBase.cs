/*
 * Holds the table names the endpoint classes pass to their base constructors, plus two frozen
 * lookups built from one list of name and record-type pairs. ByTable turns a table name into the
 * record type used to read it, and ByType goes the other way. Both maps are filled once, when the
 * class is first touched, and cannot change afterwards.
 */
using System.Collections.Frozen;
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.DynamicsBase;

public static class EndpointTablesBase
{
	#region Request
	// Build the tables we need for our endpoint
	public static string Account { get; } = "account";
	public static string ActivityMimeAttachment { get; } = "activitymimeattachment";
	public static string ActivityParty { get; } = "activityparty";
	public static string Annotation { get; } = "annotation";
	public static string Appointment { get; } = "appointment";
	public static string Attachment { get; } = "attachment";
	public static string Contact { get; } = "contact";
	public static string Email { get; } = "email";
	public static string PhoneCall { get; } = "phonecall";
	public static string Role { get; } = "role";
	public static string RoleMember { get; } = "siteroleassignment";
	public static string TaskEntry { get; } = "task";
	public static string Team { get; } = "team";
	public static string TeamMember { get; } = "teammembership";
	public static string SystemUser { get; } = "systemuser";
	public static string Letters { get; } = "letter";
	public static string Chats { get; } = "chat";
	public static string Attribute { get; } = "attribute";
	public static string Connection { get; } = "connection";
	public static string EntityDefinition { get; } = "entitydefinition";
	public static string Package { get; } = "sitepackage";
	public static string RelationshipDefinition { get; } = "relationshipdefinition";
	/// <summary>
	/// Letters and Chats have no pair in GetAllValues, so neither map holds them; ByTable["letter"]
	/// finds nothing.
	/// </summary>
	public static string OptionSetDefinition { get; } = "directoryattribute";

	/// <summary>
	/// Static auto-property initializers run in textual order, so these maps must stay below the
	/// name properties; moved above them, the names would still be null and building the dictionary
	/// would throw. The lookup ignores case, so "Account" and "ACCOUNT" both give AccountBaseJson.
	/// </summary>
	public static FrozenDictionary<string, Type> ByTable { get; } =
		GetAllValues().ToList().ToFrozenDictionary(x => x.Table, x => x.TableType, StringComparer.InvariantCultureIgnoreCase);

	/// <summary>
	/// Uses the default comparer on Type, so only the exact record type matches; a derived type
	/// gets no entry.
	/// </summary>
	public static FrozenDictionary<Type, string> ByType { get; } =
		GetAllValues().ToList().ToFrozenDictionary(x => x.TableType, x => x.Table);

	/// <summary>
	/// Each table name and each type must appear once, because ToFrozenDictionary throws on a
	/// duplicate key in either map.
	/// </summary>
	private static IEnumerable<(string Table, Type TableType)> GetAllValues()
	{
		return new[]
		{
			(Account, typeof(AccountBaseJson)),
			(ActivityMimeAttachment, typeof(ActivityMimeAttachmentBaseJson)),
			(ActivityParty, typeof(ActivityPartyBaseJson)),
			(Annotation, typeof(AnnotationBaseJson)),
			(Appointment, typeof(AppointmentBaseJson)),
			(Attachment, typeof(AttachmentBaseJson)),
			(Contact, typeof(ContactBaseJson)),
			(Email, typeof(EmailBaseJson)),
			(PhoneCall, typeof(PhoneCallBaseJson)),
			(Role, typeof(RoleBaseJson)),
			(RoleMember, typeof(RoleMemberBaseJson)),
			(TaskEntry, typeof(TaskEntryBaseJson)),
			(Team, typeof(TeamBaseJson)),
			(TeamMember, typeof(TeamMemberBaseJson)),
			(SystemUser, typeof(SystemUserJson)),
			(Attribute, typeof(AttributeJson)),
			(Connection, typeof(ConnectionJson)),
			(EntityDefinition, typeof(EntityDefinitionJson)),
			(Package, typeof(PackageJson)),
			(RelationshipDefinition, typeof(RelationshipDefinitionJson)),
			(OptionSetDefinition, typeof(OptionSetDefinitionJson)),
		};
	}
	#endregion
}
