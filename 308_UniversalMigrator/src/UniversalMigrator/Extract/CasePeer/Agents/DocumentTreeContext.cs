/*
 * Carries the position reached while walking a case's document tree: the folder chain, the object
 * chain, the current content, the owning case and version metadata, together with an API client.
 * Each property is init-only over a readonly field, so `with` expressions produce altered copies
 * instead of changing the original. ToString and PrintMembers are written out by hand to give the
 * "Name { Member = value, ... }" display format.
 */
using System.Collections.Immutable;
using System.Text;
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.CasePeer;
using UniversalMigrator.Extract.CasePeer.Agents;

namespace UniversalMigrator.Extract.CasePeer.Agents;

internal record DocumentTreeContext : DisplayRecord
{
	private readonly ApiClient apiClient;
	private readonly ImmutableArray<CaseDocumentFolderJson> folderPath;
	private readonly ImmutableArray<object> objectPath;
	private readonly object content;
	private readonly CaseJson parent;
	private readonly long? versionDisplayOrder;
	private readonly DateTimeOffset? versionCreatedAt;
	private readonly DateTimeOffset? versionUpdatedAt;

	/// <summary>
	/// The name and the member separator that ToString writes, as a record's own ToString does.
	/// </summary>
	private const string DisplayRecordTypeName = nameof(DocumentTreeContext);
	private const string DisplayPropertySeparatorText = ", ";

	/// <summary>
	/// Left out of JSON serialization, yet still printed by PrintMembers below.
	/// </summary>
	[JsonIgnore]
	public ApiClient ApiClient
	{
		get => apiClient;
		init => apiClient = value;
	}

	/// <summary>
	/// Only ApiClient comes through the constructor; every required member must still be set in the
	/// object initializer.
	/// </summary>
	public DocumentTreeContext(ApiClient ApiClient)
		=> this.ApiClient = ApiClient;

	public required ImmutableArray<CaseDocumentFolderJson> FolderPath
	{
		get => folderPath;
		init => folderPath = value;
	}
	public required ImmutableArray<object> ObjectPath
	{
		get => objectPath;
		init => objectPath = value;
	}
	public required object Content
	{
		get => content;
		init => content = value;
	}
	public required CaseJson Parent
	{
		get => parent;
		init => parent = value;
	}

	public required long? Version_DisplayOrder
	{
		get => versionDisplayOrder;
		init => versionDisplayOrder = value;
	}
	public required DateTimeOffset? Version_Created_At
	{
		get => versionCreatedAt;
		init => versionCreatedAt = value;
	}
	public required DateTimeOffset? Version_Updated_At
	{
		get => versionUpdatedAt;
		init => versionUpdatedAt = value;
	}

	public override string ToString()
	{
		StringBuilder builder = new();
		builder.Append(DisplayRecordTypeName);
		builder.Append(" { ");
		// A space before the closing brace is written only when members were printed, so the
		// output reads "DocumentTreeContext { ApiClient = ..., Version_Updated_At = ... }".
		if (PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');
		return builder.ToString();
	}
	protected override bool PrintMembers(StringBuilder builder)
	{
		// The base record's members come first, followed by a separator only if it wrote any, so
		// no leading comma appears.
		if (base.PrintMembers(builder))
			builder.Append(DisplayPropertySeparatorText);
		builder.Append(nameof(ApiClient));
		builder.Append(" = ");
		builder.Append(ApiClient);
		builder.Append(DisplayPropertySeparatorText);
		builder.Append(nameof(FolderPath));
		builder.Append(" = ");
		builder.Append(FolderPath.ToString());
		builder.Append(DisplayPropertySeparatorText);
		builder.Append(nameof(ObjectPath));
		builder.Append(" = ");
		builder.Append(ObjectPath.ToString());
		builder.Append(DisplayPropertySeparatorText);
		builder.Append(nameof(Content));
		builder.Append(" = ");
		builder.Append(Content);
		builder.Append(DisplayPropertySeparatorText);
		builder.Append(nameof(Parent));
		builder.Append(" = ");
		builder.Append(Parent);
		builder.Append(DisplayPropertySeparatorText);
		builder.Append(nameof(Version_DisplayOrder));
		builder.Append(" = ");
		// A nullable with no value prints as an empty string, giving "Version_DisplayOrder = "
		// with nothing after it.
		builder.Append(Version_DisplayOrder.ToString());
		builder.Append(DisplayPropertySeparatorText);
		builder.Append(nameof(Version_Created_At));
		builder.Append(" = ");
		builder.Append(Version_Created_At.ToString());
		builder.Append(DisplayPropertySeparatorText);
		builder.Append(nameof(Version_Updated_At));
		builder.Append(" = ");
		builder.Append(Version_Updated_At.ToString());
		// Always true because this override writes its members unconditionally, which makes
		// ToString add its trailing space.
		return true;
	}
}
