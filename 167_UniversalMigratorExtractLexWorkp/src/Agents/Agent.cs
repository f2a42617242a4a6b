using System.Linq;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.LexWorkplace.Agents;
using UniversalMigrator.Connectivity.LexWorkplace;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LexWorkplace.Agents;

/// <summary>
/// Base for agents that read from the workspace service; each item is converted only when a default
/// client and a default user are both available.
/// </summary>
internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
	where TOptions : class 
{
	public required ApiClientInfoResults ApiClients
	{
		protected get;
		init;
	}

	/// <summary>
	/// Returns an empty string when no default client is configured.
	/// </summary>
	protected string GetViewUrl(object? Input)
	{
		var Result = string.Empty;
		var Hostname = ApiClients.DefaultClient;
		if (Hostname != null)
		{
			Result = Hostname.GetViewUri(Input);
		}
		return Result;
	}

	/// <summary>
	/// A null IsDeleted compares as false, so only a positive flag marks the record Deleted; null
	/// and zero give None.
	/// </summary>
	protected static PacketStatus GetStatus(long? IsDeleted)
	{
		var Result = PacketStatus.Active;
		if (IsDeleted > 0)
		{
			Result = PacketStatus.Deleted;
		}
		return Result;
	}

	/// <summary>
	/// Deleted outranks Closed: the deleted check runs last, so a closed and deleted record reports
	/// Deleted. A null or zero IsDeleted leaves the closed result in place.
	/// </summary>
	protected static PacketStatus GetStatus(RecordStatus Status, long? IsDeleted = default)
	{
		var Result = PacketStatus.Active;
		if (Status == RecordStatus.Inactive)
		{
			Result = PacketStatus.Closed;
		}
		if (IsDeleted > 0)
		{
			Result = PacketStatus.Deleted;
		}
		return Result;
	}

	/// <summary>
	/// Any closing date, past or future, counts as Closed; Deleted still overrides it.
	/// </summary>
	protected static PacketStatus GetStatus(DateTimeOffset? DateClosed, long? IsDeleted = default)
	{
		var Result = PacketStatus.Active;
		if (DateClosed != null)
		{
			Result = PacketStatus.Closed;
		}
		if (IsDeleted > 0)
		{
			Result = PacketStatus.Deleted;
		}
		return Result;
	}

	protected static string GetStaticCustomFieldDefinitionId(string ParentType, string Id)
	{
		var Result = Frame.PrefixId(ParentType, Id);
		return Result;
	}

	protected static string GetContactTagId(long? Id)
	{
		var Result = Frame.PrefixId("ContactTagPacket", Id);
		return Result;
	}

	protected static string GetMatterTagId(long? Id)
	{
		var Result = Frame.PrefixId(nameof(MatterTagJson), Id);
		return Result;
	}

	protected static string GetOfficeId(long? Id)
	{
		var Result = Frame.PrefixId("Office", Id);
		return Result;
	}

	protected static string GetNoteId(long? Id)
	{
		var Result = Frame.PrefixId("Note", Id);
		return Result;
	}

	protected static string GetEmailId(long? Id)
	{
		var Result = Frame.PrefixId("Email", Id);
		return Result;
	}

	protected static string GetDocumentTagId(long? Id)
	{
		var Result = Frame.PrefixId("DocumentTag", Id);
		return Result;
	}

	protected static string GetMatterTypeId(long? Id)
	{
		var Result = Frame.PrefixId("MatterType", Id);
		return Result;
	}

	/// <summary>
	/// The firm: the one site that the run is signed in to.
	/// </summary>
	protected string GetFirmId()
	{
		var Result = Frame.PrefixId("Firm", ApiClients.DefaultClient?.Shard.Name);
		return Result;
	}

	protected static string GetMatterId(long? Id)
	{
		var Result = Frame.PrefixId("Matter", Id);
		return Result;
	}

	protected static string GetDirectoryId(long? Id)
	{
		var Result = Frame.PrefixId(nameof(Directory), Id);
		return Result;
	}

	protected static string GetDocumentId(long? Id)
	{
		var Result = Frame.PrefixId("Document", Id);
		return Result;
	}

	protected static string GetDocumentVersionId(string Id)
	{
		var Result = Frame.PrefixId("DocumentVersionPacket", Id);
		return Result;
	}

	protected static string GetDocumentTypeId(long? Id)
	{
		var Result = Frame.PrefixId("DocumentType", Id);
		return Result;
	}

	protected static string GetDocumentStatusId(long? Id)
	{
		var Result = Frame.PrefixId("DocumentStatus", Id);
		return Result;
	}

	protected static string GetUserId(long? Id)
	{
		var Result = Frame.PrefixId("User", Id);
		return Result;
	}

	/// <summary>
	/// When the name has no cached user, the raw name is returned unprefixed, and a null name
	/// becomes an empty string, so callers may get a bare name rather than a prefixed user id.
	/// </summary>
	protected static string GetUserId_FromName(string? UserName, GroupUserCache_ByName Users)
	{
		var Result = UserName ?? string.Empty;
		var User = Users.ByIds.TryGetValue(UserName).FirstOrDefault();
		if (User != null)
		{
			Result = GetUserId(User.Id);
		}
		return Result;
	}

	/// <summary>
	/// Same fallback as the name lookup: an unknown sub is returned as is, and null becomes an
	/// empty string.
	/// </summary>
	protected static string GetUserId_FromSub(string? Sub, GroupUserCache_BySub Users)
	{
		var Result = Sub ?? string.Empty;
		var User = Users.ByIds.TryGetValue(Sub).FirstOrDefault();
		if (User != null)
		{
			Result = GetUserId(User.Id);
		}
		return Result;
	}

	protected static string GetGroupId(long? Id)
	{
		var Result = Frame.PrefixId("Group", Id);
		return Result;
	}

	/// <summary>
	/// Both parts are required; a null group or blank sub yields an empty id instead of a partial
	/// one.
	/// </summary>
	protected static string GetGroupMembershipId(long? GroupId, string? UserSub)
	{
		var Result = string.Empty;
		if (GroupId != null && UserSub.IsNotBlank())
		{
			Result = Frame.PrefixId("GroupMember", $"{GroupId}", UserSub);
		}
		return Result;
	}

	protected static string GetContactId(long? Id)
	{
		var Result = Frame.PrefixId("Contact", Id);
		return Result;
	}

	/// <summary>
	/// With no default client or no default user this yields nothing, so items are silently skipped
	/// rather than failing.
	/// </summary>
	protected sealed override IAsyncEnumerable<object> ConvertItemAsync(TData Input, QueryExtractorInputContext InputContext)
	{
		var Result = AsyncEnumerable.Empty<object>();
		var Hostname = ApiClients.DefaultClient;
		if (Hostname != null)
		{
			var User = ApiClients.DefaultUser;
			if (User != null)
			{
				var Context = new AgentContext
				{
					ApiClient = Hostname,
					User = User,
				};
				Result = ConvertItemAsync(Input, InputContext, Context);
			}
		}
		return Result;
	}

	protected abstract IAsyncEnumerable<object> ConvertItemAsync(TData Input, QueryExtractorInputContext InputContext, AgentContext Context);

	/// <summary>
	/// The scope of one tree node: the node itself. Agents that expand a node into more (a folder
	/// fetched by its id) do so in their own GetScopeAsync and hand each node found here.
	/// </summary>
	protected virtual async IAsyncEnumerable<TData> GetScopeAsync(TData Context, [EnumeratorCancellation] CancellationToken Token)
	{
		Token.ThrowIfCancellationRequested();
		yield return Context;
		await Task.CompletedTask.DefaultAwait();
	}

	/// <summary>
	/// Reads all tree nodes below one matter, starting from the given input file. An agent without a
	/// matter walk reads nothing.
	/// </summary>
	public virtual IAsyncEnumerable<TData> ReadAllAsync(TData Context, ApiClient ApiClient, MatterJson Input, File InputFile, CancellationToken Token)
	{
		return AsyncEnumerable.Empty<TData>();
	}

	/// <summary>
	/// Reads all tree nodes below one document folder, starting from the given input file. An agent
	/// without a folder walk reads nothing.
	/// </summary>
	public virtual IAsyncEnumerable<TData> ReadAllAsync(TData Context, ApiClient ApiClient, Connectivity.LexWorkplace.Endpoints.DocumentFolderJson Input, File InputFile, CancellationToken Token)
	{
		return AsyncEnumerable.Empty<TData>();
	}

	/// <summary>
	/// The input file of a <c>ReadAllAsync</c> read. The service's tree is read over the wire, so a
	/// read has no file of its own: the walk hands <see cref="None"/>. (Nested here so that, in the
	/// agents, it stands before <c>System.IO.File</c>, which is a static class and no parameter type.)
	/// </summary>
	public sealed record File
	{
		/// <summary>
		/// No input file: the read goes to the service.
		/// </summary>
		public static File None { get; } = new();
	}
}

internal record AgentContext : DisplayRecord
{
	public required ApiClient ApiClient { get; init; }

	public required UserJson User { get; init; }
}
