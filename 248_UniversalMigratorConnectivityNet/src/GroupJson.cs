/*
 * JSON model of a group, read back by the group get, list, add and update calls and sent as the
 * body of add and update. It pairs the group's identity (GroupJsonGroup) with its member list, a
 * set of boolean permission and visibility flags, and options. Its IHasId id is taken from Group,
 * with an empty string when Group is null. The debugger display shows the nested group. ToString
 * writes every property in declaration order, nesting the group's own text.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

using System;
using System.Text;
using System.Collections.Immutable;
using System.Text.Json.Serialization;

/// <summary>
/// 30 Read /v1/groups/{repositoryId}/{groupId} Function to list the properties of a group.
/// </summary>
public record GroupJson
	: JsonRecord,
	IHasId<String>
{
	/// <summary>
	/// May be null. The id accessor and GroupEndpoint.UpdateAsync both read it with "?.".
	/// </summary>
	public GroupJsonGroup Group
	{
		get;
		init;
	}
	/// <summary>
	/// Nullable, so a reply with no member list stays distinct from an empty one.
	/// </summary>
	public ImmutableArray<GroupJsonMember>? Members
	{
		get;
		init;
	}
	/// <summary>
	/// This and the other flags are plain Booleans, so under System.Text.Json a flag left out of
	/// the JSON keeps the value false.
	/// </summary>
	public Boolean AllowAssistMaxAccess
	{
		get;
		init;
	}
	public Boolean AllowedToCreateCabinetes
	{
		get;
		init;
	}
	public Boolean AllowedToManageDevices
	{
		get;
		init;
	}
	public Boolean AllowedToManageWsm
	{
		get;
		init;
	}
	public Boolean AllowedToUploadLookupTables
	{
		get;
		init;
	}
	public Boolean DataTablesAdministration
	{
		get;
		init;
	}
	public Boolean HideFromExternal
	{
		get;
		init;
	}
	public Boolean HideInUserGroupsList
	{
		get;
		init;
	}
	public Boolean HideMembers
	{
		get;
		init;
	}
	public Boolean PatternBuilderDataTables
	{
		get;
		init;
	}
	public GroupOptions Options
	{
		get;
		init;
	}

	/// <inheritdoc/>
	String IHasId<String>.Id
		=> this.Group?.Id ?? "";

	/// <inheritdoc/>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Add(this.Group);

	/// <inheritdoc/>
	public override String ToString()
	{
		// Produces "GroupJson { ... }". The trailing space goes in only when PrintMembers reports
		// it wrote something.
		var Builder = new StringBuilder();

		Builder.Append(nameof(GroupJson));
		Builder.Append(" { ");

		if (this.PrintMembers(Builder))
			Builder.Append(' ');

		Builder.Append('}');

		return Builder.ToString();
	}

	/// <inheritdoc/>
	protected override Boolean PrintMembers(StringBuilder Builder)
	{
		// The comma goes in only when the base record printed members before these.
		if (base.PrintMembers(Builder))
			Builder.Append(", ");

		Builder.Append(nameof(this.Group));
		Builder.Append(" = ");
		// Appending the object writes the nested GroupJsonGroup's ToString text, or nothing when
		// Group is null.
		Builder.Append(this.Group);
		Builder.Append(", ");
		Builder.Append(nameof(this.Members));
		Builder.Append(" = ");
		// For a null Members, Nullable.ToString returns an empty string, so the entry reads
		// "Members = ".
		Builder.Append(this.Members.ToString());
		Builder.Append(", ");
		Builder.Append(nameof(this.AllowAssistMaxAccess));
		Builder.Append(" = ");
		Builder.Append(this.AllowAssistMaxAccess.ToString());
		Builder.Append(", ");
		Builder.Append(nameof(this.AllowedToCreateCabinetes));
		Builder.Append(" = ");
		Builder.Append(this.AllowedToCreateCabinetes.ToString());
		Builder.Append(", ");
		Builder.Append(nameof(this.AllowedToManageDevices));
		Builder.Append(" = ");
		Builder.Append(this.AllowedToManageDevices.ToString());
		Builder.Append(", ");
		Builder.Append(nameof(this.AllowedToManageWsm));
		Builder.Append(" = ");
		Builder.Append(this.AllowedToManageWsm.ToString());
		Builder.Append(", ");
		Builder.Append(nameof(this.AllowedToUploadLookupTables));
		Builder.Append(" = ");
		Builder.Append(this.AllowedToUploadLookupTables.ToString());
		Builder.Append(", ");
		Builder.Append(nameof(this.DataTablesAdministration));
		Builder.Append(" = ");
		Builder.Append(this.DataTablesAdministration.ToString());
		Builder.Append(", ");
		Builder.Append(nameof(this.HideFromExternal));
		Builder.Append(" = ");
		Builder.Append(this.HideFromExternal.ToString());
		Builder.Append(", ");
		Builder.Append(nameof(this.HideInUserGroupsList));
		Builder.Append(" = ");
		Builder.Append(this.HideInUserGroupsList.ToString());
		Builder.Append(", ");
		Builder.Append(nameof(this.HideMembers));
		Builder.Append(" = ");
		Builder.Append(this.HideMembers.ToString());
		Builder.Append(", ");
		Builder.Append(nameof(this.PatternBuilderDataTables));
		Builder.Append(" = ");
		Builder.Append(this.PatternBuilderDataTables.ToString());
		Builder.Append(", ");
		Builder.Append(nameof(this.Options));
		Builder.Append(" = ");
		Builder.Append(this.Options.ToString());

		// Returns true because this method always writes members, which tells ToString to add the
		// space before the closing brace.
		return true;
	}
}
