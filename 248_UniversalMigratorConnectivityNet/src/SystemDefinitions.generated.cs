/*
 * Records that System.Text.Json fills from a system-information payload, each property bound to
 * the JSON name given in its attribute. SystemInfoJson nests one record per area, and the smaller
 * records hold numeric limits plus lists of prohibited characters or extensions. Nested records
 * and arrays start out as new or empty values, so a payload that leaves out a section still gives
 * a non-null value whose numbers stay at zero.
 */
using System.Net.Http;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Web;
using Microsoft.EntityFrameworkCore;
using Nito.AsyncEx;

namespace UniversalMigrator.Connectivity.NetDocuments
{
	#region Entity Models
	public record CollaborationSystemInfoJson : JsonRecord
	{
		[JsonPropertyName("DocumentDeliveryLimit")] public long DocumentDeliveryLimit { get; init; }
		[JsonPropertyName("EmailCopyLimit")] public long EmailCopyLimit { get; init; }
		[JsonPropertyName("EmailLinkLimit")] public long EmailLinkLimit { get; init; }
		[JsonPropertyName("PrintListLimit")] public long PrintListLimit { get; init; }
		[JsonPropertyName("EmailListLimit")] public long EmailListLimit { get; init; }
	}
	public record WorkspaceSystemInfoJson : JsonRecord
	{
		[JsonPropertyName("WorkspaceNameLength")] public int WorkspaceNameLength { get; init; }
	}
	public record FolderSystemInfoJson : JsonRecord
	{
		[JsonPropertyName("FolderNameLength")] public int FolderNameLength { get; init; }
		/// <summary>
		/// Starts as an empty array rather than a default ImmutableArray, which throws when
		/// enumerated, so an absent JSON property reads as no prohibited characters.
		/// </summary>
		[JsonPropertyName("FolderNameProhibitedCharacters")] public ImmutableArray<string> FolderNameProhibitedCharacters { get; init; } = ImmutableArray<string>.Empty;
		[JsonPropertyName("SubfolderLimit")] public int SubfolderLimit { get; init; }
	}
	public record DocumentSystemInfoJson : JsonRecord
	{
		/// <summary>
		/// Both lists start empty for the same reason, so an absent property means nothing is
		/// prohibited rather than an unusable default array.
		/// </summary>
		[JsonPropertyName("NameProhibitedCharacters")] public ImmutableArray<string> NameProhibitedCharacters { get; init; } = ImmutableArray<string>.Empty;
		[JsonPropertyName("ProhibitedExtensions")] public ImmutableArray<string> ProhibitedExtensions { get; init; } = ImmutableArray<string>.Empty;
		[JsonPropertyName("FileSizeLimit")] public long FileSizeLimit { get; init; }
		[JsonPropertyName("DocumentNameLength")] public int DocumentNameLength { get; init; }
		[JsonPropertyName("VersionLimit")] public int VersionLimit { get; init; }
		[JsonPropertyName("MassAccessChangeLimit")] public int MassAccessChangeLimit { get; init; }
		[JsonPropertyName("MassProfileChangeLimit")] public int MassProfileChangeLimit { get; init; }
		[JsonPropertyName("VersionDescriptionLimit")] public int VersionDescriptionLimit { get; init; }
	}
	/// <summary>
	/// Groups every area's limits under one object and exposes an id only through its explicit
	/// interface members.
	/// </summary>
	public record SystemInfoJson : JsonRecord, IHasId<long>, IHasId
	{
		/// <summary>
		/// Each section begins as a fresh instance, so a section absent from the JSON leaves zeroed
		/// limits instead of null.
		/// </summary>
		[JsonPropertyName("API")] public ApiSystemInfoJson API { get; init; } = new ApiSystemInfoJson();
		[JsonPropertyName("Repositories")] public RepositorySystemInfoJson Repositories { get; init; } = new RepositorySystemInfoJson();
		[JsonPropertyName("Cabinets")] public CabinetSystemInfoJson Cabinets { get; init; } = new CabinetSystemInfoJson();
		[JsonPropertyName("CustomAttribute")] public CustomAttributeSystemInfoJson CustomAttribute { get; init; } = new CustomAttributeSystemInfoJson();
		[JsonPropertyName("Groups")] public GroupSystemInfoJson Groups { get; init; } = new GroupSystemInfoJson();
		[JsonPropertyName("Users")] public UserSystemInfoJson Users { get; init; } = new UserSystemInfoJson();
		[JsonPropertyName("Collaboration")] public CollaborationSystemInfoJson Collaboration { get; init; } = new CollaborationSystemInfoJson();
		[JsonPropertyName("Workspaces")] public WorkspaceSystemInfoJson Workspaces { get; init; } = new WorkspaceSystemInfoJson();
		[JsonPropertyName("Folder")] public FolderSystemInfoJson Folder { get; init; } = new FolderSystemInfoJson();
		[JsonPropertyName("Documents")] public DocumentSystemInfoJson Documents { get; init; } = new DocumentSystemInfoJson();

		/// <summary>
		/// Every instance reports the fixed id 0, reachable only through an IHasId&lt;long&gt;
		/// reference.
		/// </summary>
		long IHasId<long>.Id => 0L;
		/// <summary>
		/// Casts to the long-keyed interface and formats its id, so the string id is "0" and tracks
		/// any change to the long one.
		/// </summary>
		string IHasId.Id => $"{((IHasId<long>)this).Id}";
	}
	#endregion
}
