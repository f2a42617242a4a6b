/*
 * Builds the concrete endpoint classes and a two-way lookup between table names and record types.
 * Each endpoint class closes a shared generic base over this namespace's record type and
 * ApiClient. EndpointTables turns one fixed list of pairs into two frozen dictionaries, one keyed
 * by name and one keyed by type.
 */
using System;
using System.Collections.Frozen;
using System.Collections.Generic;
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Dynamics;

/// <summary>
/// Each of these one-line classes fixes the base's two type arguments, so ApiClient can expose
/// typed endpoints without generic parameters.
/// </summary>
public class AccountEndpoint : AccountEndpointBase<AccountJson, ApiClient>;

public class ActivityMimeAttachmentEndpoint : ActivityMimeAttachmentEndpointBase<ActivityMimeAttachmentJson, ApiClient>;

public class ActivityPartyEndpoint : ActivityPartyEndpointBase<ActivityPartyJson, ApiClient>;

public class AnnotationEndpoint : AnnotationEndpointBase<AnnotationJson, ApiClient>;

public class AppointmentEndpoint : AppointmentEndpointBase<AppointmentJson, ApiClient>;

public class AttachmentEndpoint : AttachmentEndpointBase<AttachmentJson, ApiClient>;

public class ContactEndpoint : ContactEndpointBase<ContactJson, ApiClient>;

public class EmailEndpoint : EmailEndpointBase<EmailJson, ApiClient>;

public class PhoneCallEndpoint : PhoneCallEndpointBase<PhoneCallJson, ApiClient>;

public class RoleEndpoint : RoleEndpointBase<RoleJson, ApiClient>;

public class RoleMemberEndpoint : RoleMemberEndpointBase<RoleMemberJson, ApiClient>;

public class TaskEntryEndpoint : TaskEntryEndpointBase<TaskEntryJson, ApiClient>;

public class TeamEndpoint : TeamEndpointBase<TeamJson, ApiClient>;

public class TeamMemberEndpoint : TeamMemberEndpointBase<TeamMemberJson, ApiClient>;

/// <summary>
/// The lookups are built once, when the class is first used, and cannot be changed afterwards.
/// </summary>
public static class EndpointTables
{
	/// <summary>
	/// Names match case-insensitively, so "account" and "ACCOUNT" find the same type; two names
	/// that differ only in case would make ToFrozenDictionary throw while the type is initialised.
	/// </summary>
	public static FrozenDictionary<string, Type> TableToType { get; } = GetAllValues().ToFrozenDictionary(x => x.TableName, x => x.Type, StringComparer.InvariantCultureIgnoreCase);

	/// <summary>
	/// Keys use default type equality; listing the same type twice throws during initialisation, so
	/// each type may appear only once.
	/// </summary>
	public static FrozenDictionary<Type, string> TypeToTable { get; } = GetAllValues().ToFrozenDictionary(x => x.Type, x => x.TableName);

	/// <summary>
	/// Each call builds a fresh list, and the two dictionaries above each make their own call; to
	/// add a table, add one pair here so both lookups stay in step.
	/// </summary>
	private static IEnumerable<(string TableName, Type Type)> GetAllValues() =>
	[
		(EndpointTablesBase.Account, typeof(AccountBaseJson)),
		(EndpointTablesBase.ActivityMimeAttachment, typeof(ActivityMimeAttachmentJson)),
		(EndpointTablesBase.ActivityParty, typeof(ActivityPartyJson)),
		(EndpointTablesBase.Appointment, typeof(AppointmentJson)),
		(EndpointTablesBase.Attachment, typeof(AttachmentJson)),
		(EndpointTablesBase.Attribute, typeof(AttributeJson)),
		(EndpointTablesBase.Contact, typeof(ContactJson)),
		(EndpointTablesBase.Email, typeof(EmailJson)),
		(EndpointTablesBase.PhoneCall, typeof(PhoneCallJson)),
		(EndpointTablesBase.Role, typeof(RoleJson)),
		(EndpointTablesBase.RoleMember, typeof(RoleMemberJson)),
		(EndpointTablesBase.TaskEntry, typeof(TaskEntryJson)),
		(EndpointTablesBase.Team, typeof(TeamJson)),
		(EndpointTablesBase.TeamMember, typeof(TeamMemberJson)),
		(EndpointTablesBase.SystemUser, typeof(SystemUserJson)),
		(EndpointTablesBase.EntityDefinition, typeof(EntityDefinitionJson)),
		(EndpointTablesBase.RelationshipDefinition, typeof(RelationshipDefinitionJson)),
		(EndpointTablesBase.OptionSetDefinition, typeof(OptionSetDefinitionJson)),
	];
}
