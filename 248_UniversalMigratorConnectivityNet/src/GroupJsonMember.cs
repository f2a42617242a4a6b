/*
 * One entry in GroupJson.Members, holding only the id that comes from JsonRecord<String>.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

using System;
using System.Text;
using System.Text.Json.Serialization;
using System.Diagnostics.CodeAnalysis;

/// <summary>
/// 30 Read /v1/groups/{repositoryId}/{groupId} Function to list the properties of a group.
/// </summary>
public record GroupJsonMember
	: JsonRecord<String>
{
	/// <summary>
	/// The override exists only to read the id from the JSON field "Guid". Get and init pass
	/// straight through to base.Id, so the base record and the IHasId contract see the same value.
	/// </summary>
	[JsonPropertyName("Guid")]
	[SuppressMessage(category: "Naming", checkId: "CA1720: Identifiers should not contain type names",
		Justification = "NetDocuments")]
	public override String Id
	{
		get => base.Id;
		init => base.Id = value;
	}

	/// <inheritdoc/>
	public override String ToString()
	{
		var Builder = new StringBuilder();

		Builder.Append(nameof(GroupJsonMember));
		Builder.Append(" { ");

		// PrintMembers only defers to the base, so the space is added only if the base wrote the
		// id.
		if (this.PrintMembers(Builder))
			Builder.Append(' ');

		Builder.Append('}');

		return Builder.ToString();
	}

	/// <inheritdoc/>
	protected override Boolean PrintMembers(StringBuilder Builder)
		=> base.PrintMembers(Builder);
}
