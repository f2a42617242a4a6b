/*
 * Base for the Alfresco extractor agents: it holds the API clients, turns each queried item into
 * output objects and builds the ids that link packets to one another. The sealed ConvertItemAsync
 * runs only when both a default client and a default user exist. It packs them into an
 * AgentContext and hands the item to the subclass's three-argument overload. The static helpers
 * build ids by putting a kind such as "node", "person" or "tag" before the source id. Files,
 * folders and versions all build on the node id, so packets that point at a node share one key.
 */
using General;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Reflection.Metadata;
using System.Text.Json;
using System.Threading.Tasks.Sources;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Alfresco.Agents;
using UniversalMigrator.Connectivity.Alfresco;
using UniversalMigrator.Storage;
using Type = System.Type;

namespace UniversalMigrator.Extract.Alfresco.Agents;

internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
	where TOptions: class {
	/// <summary>
	/// Supplies the default client and default user, and each is checked for null before use.
	/// </summary>
	public required ApiClientInfoResults ApiClients { protected get; init; }

	/// <summary>
	/// Returns an empty string, not null, when no default client is set.
	/// </summary>
	protected string GetViewUrl(object Input) {
		string results = "";
		if (ApiClients.DefaultClient is {} apiClient) {
			results = apiClient.GetViewUrl(Input);
		}
						
		return results;
	}

	/// <summary>
	/// If either the default client or the default user is missing, the item yields an empty
	/// sequence and the subclass overload is never called.
	/// </summary>
	protected sealed override IAsyncEnumerable<object> ConvertItemAsync(TData Input, QueryExtractorInputContext InputContext) {
		IAsyncEnumerable<object> result = AsyncEnumerable.Empty<object>();
		if (ApiClients.DefaultClient is {} apiClient) {
			if (ApiClients.DefaultUser is {} user) {
				AgentContext context = new() {
					ApiClient = apiClient,
					User = user,
				};
				result = ConvertItemAsync(Input, InputContext, context);
			}
		}

		return result;
	}

	/// <summary>
	/// Subclasses implement conversion here, and Context always holds a non-null client and user.
	/// </summary>
	protected abstract IAsyncEnumerable<object> ConvertItemAsync(TData Input, QueryExtractorInputContext InputContext, AgentContext Context);

	protected static string Serialize<T>(T Content) => StaticJsonSerializer<ApiClientSerializer>.Instance.Serialize(Content);

	protected static string GetStaticCustomFieldDefinitionId(string ParentType, string Name) {
		return Frame.AggregateId(ParentType, Name, "static");
	}

	protected static string GetCommentId(string Id) {
		return Frame.PrefixId("comment", Id);
	}

	/// <summary>
	/// Builds on the node id, so a version id is the node id with the version id added after it.
	/// </summary>
	protected static string GetVersionId(string NodeId, string VersionId) {
		return Frame.PrefixId(GetNodeId(NodeId), VersionId);
	}

	protected static string GetNodeId(string Id) {
		return Frame.PrefixId("node", Id);
	}

	/// <summary>
	/// A file's id is its node's id, which its notes and tags point at too; so is a folder's.
	/// </summary>
	internal static string GetFileId(string Id) => GetNodeId(Id);

	internal static string GetFolderId(string Id) => GetNodeId(Id);

	/// <summary>
	/// A version's comment as a note on its file or folder, keyed by the version too, so two
	/// versions of one comment make two notes; a blank comment makes none.
	/// </summary>
	protected static IEnumerable<object> DocumentContentNotes(string Id, string Type, string? Comment, string Version) {
		// A null or blank comment yields nothing. Otherwise the note id combines the owner id, the
		// version and a hash of the text.
		if (Comment is not null && Comment.IsNotBlank()) {
			yield return new Frame<NotePacket> {
				Original = {
					Id = Frame.AggregateId(Id, Version, Frame.GetHash(Comment)),
					Description = TextMember.FromText(Comment),
					Parent = PolymorphicIds.From(Id, Type),
				},
			}.Create();
		}
	}

	protected static string GetPersonId(string Id) {
		return Frame.PrefixId("person", Id);
	}

	protected static string GetGroupId(string Id) {
		return Frame.PrefixId("group", Id);
	}

	protected static string GetAuthorityId(string Id) {
		return Frame.PrefixId("authority", Id);
	}

	protected static string GetSiteId(string Id) {
		return Frame.PrefixId("site", Id);
	}

	protected static string GetTagId(string Id) {
		return Frame.PrefixId("tag", Id);
	}

	/// <summary>
	/// The kind prefix goes onto the parent type first and is then combined with Id, so the result
	/// depends on both.
	/// </summary>
	protected static string GetAspectId(string ParentType, string Id) {
		string guidKey = Frame.PrefixId("aspect", ParentType);
		return Frame.AggregateId(guidKey, Id);
	}

	protected static string GetTypeId(string ParentType, string Id) {
		string guidKey = Frame.PrefixId("type", ParentType);
		return Frame.AggregateId(guidKey, Id);
	}

	protected static string GetPropertyId(string ParentType, string Id) {
		string guidKey = Frame.PrefixId("property", ParentType);
		return Frame.AggregateId(guidKey, Id);
	}
}

internal record AgentContext : DisplayRecord {
	public required ApiClient ApiClient { get; init; }
	public required PersonJson User { get; init; }
}
