/*
 * Identity of a group (id, name and type), shared by the single-group read reply and the list
 * reply. The JSON field "Guid" is bound to Id. The debugger display shows the type and name, while
 * ToString lists Id, Name and Type in that order.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

using System;
using System.Text;
using System.Text.Json.Serialization;
using System.Diagnostics.CodeAnalysis;

/// <summary>
/// 30 Read /v1/groups/{repositoryId}/{groupId} Function to list the properties of a group.
/// 162 List /v1/groups/{repositoryId} Function to list all groups.
/// </summary>
public record GroupJsonGroup
	: JsonRecord
{
	/// <summary>
	/// Binds the JSON field "Guid" to Id. Renaming or removing this attribute would leave Id
	/// unfilled on deserialization. The suppression silences the analyzer naming rule for this
	/// property.
	/// </summary>
	[JsonPropertyName("Guid")]
	[SuppressMessage(category: "Naming", checkId: "CA1720: Identifiers should not contain type names",
		Justification = "NetDocuments")]
	public String Id
	{
		get;
		init;
	}
	public String Name
	{
		get;
		init;
	}
	public GroupJsonGroupType Type
	{
		get;
		init;
	}

	/// <inheritdoc/>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
        .Type.Add(this.Type)
        .Data.Add(this.Name);

	/// <inheritdoc/>
	public override String ToString()
	{
		var Builder = new StringBuilder();

		Builder.Append(nameof(GroupJsonGroup));
		Builder.Append(" { ");

		if (this.PrintMembers(Builder))
			Builder.Append(' ');

		Builder.Append('}');

		return Builder.ToString();
	}

	/// <inheritdoc/>
	protected override Boolean PrintMembers(StringBuilder Builder)
	{
		// The separator goes in only when the base record wrote members first.
		if (base.PrintMembers(Builder))
			Builder.Append(", ");

		Builder.Append(nameof(this.Id));
		Builder.Append(" = ");
		// A null Id appends nothing, leaving "Id = ".
		Builder.Append(this.Id);
		Builder.Append(", ");
		Builder.Append(nameof(this.Name));
		Builder.Append(" = ");
		Builder.Append(this.Name);
		Builder.Append(", ");
		Builder.Append(nameof(this.Type));
		Builder.Append(" = ");
		// Type is written with its own ToString.
		Builder.Append(this.Type.ToString());

		return true;
	}
}
