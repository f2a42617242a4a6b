/*
 * Base class for extractor agents that take source records and turn each into output objects
 * through an API client. The sealed ConvertItemAsync override picks the default client and hands
 * each item to the subclass's three-argument overload. Static helpers build output ids from source
 * ids and serialize source records to JSON. Other helpers walk folder chains: GetFullPath builds a
 * root-first chain from a folder cache, and GetRelativePath trims that chain below the nearest
 * locked matter, contact or root folder.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http;
using CYNOVIA.Clio.Http.Serialization;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Clio.Agents;

using ApiClientInfo = UniversalMigrator.Common.Clio.Agents.ApiClientInfoResults;
using FolderCache = UniversalMigrator.Common.Clio.Agents.FolderApiCache;

abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs> where TOptions : class
{
	/// <summary>
	/// Put before the ids this extraction makes up for the source's records; none.
	/// </summary>
	protected const string TRANSLATION_PREFIX = "";

	protected static string MedicalRecordCustomObjectDefinitionId { get; } = "1223";

	protected static string DamageCustomObjectDefinitionId { get; } = "1234";

	protected abstract IAsyncEnumerable<object> ConvertItemAsync
	(TData Input, QueryExtractorInputContext InputContext, CachedApiClient ApiClient);

	public required ApiClientInfo ApiClients { protected get; init; }

	/// <summary>
	/// With no default client this yields an empty sequence, so a subclass overload is only called
	/// with a non-null client.
	/// </summary>
	protected sealed override IAsyncEnumerable<object> ConvertItemAsync
	(TData Input, QueryExtractorInputContext InputContext)
	{
		var Output = AsyncEnumerable.Empty<object>();

		if (ApiClients.DefaultClient is { } ApiClient)
		{
			Output = ConvertItemAsync(Input, InputContext, ApiClient);
		}

		return Output;
	}

	/// <summary>
	/// True only when a default client exists and its uncached access provider is a
	/// SessionAccessTokenHandler.
	/// </summary>
	protected bool CanUseBotClicker()
	{
		var Valid = false;

		if (ApiClients.DefaultClient is { WithoutCaching.AccessProvider: SessionAccessTokenHandler })
		{
			Valid = true;
		}

		return Valid;
	}

	protected string GetViewUrl(Object Input)
	{
		var Output = TODO.ANSWER;

		if (ApiClients.DefaultClient is { } ApiClient)
		{
			Output = ApiClient.GetViewUri(Input);
		}

		return Output;
	}

	/// <summary>
	/// Wrapping both in an anonymous object gives the JSON separate Activity and LineItem
	/// properties.
	/// </summary>
	protected string GetSourceContent(ActivityJson Activity, LineItemJson LineItem)
		=> Serialize(new { Activity, LineItem });

	/// <summary>
	/// Builds a composite id from both parts, each preceded by the prefix. A null id interpolates
	/// to empty text.
	/// </summary>
	public static string ActivityId(Int64? ActivityId, Int64? LineItemId)
		=> Frame.AggregateId($"{TRANSLATION_PREFIX}", $"{ActivityId}",
			$"{TRANSLATION_PREFIX}", $"{LineItemId}");

	protected static string ExpenseCategoryId(Int64? Id)=>Frame.PrefixId($"{TRANSLATION_PREFIX}EC_ID", Id);

	protected static string ActivityDescriptionId(Int64? Id)=>Frame.PrefixId($"{TRANSLATION_PREFIX}AD_ID", Id);

	protected static string FixedFeeCategoryId(Int64? Id)=>Frame.PrefixId($"{TRANSLATION_PREFIX}FFC_ID", Id);

	/// <summary>
	/// Among locked folders it records the first one with a matter, the first with a contact and
	/// the first root, and prefers them in that order. Only the folders after the chosen one are
	/// returned, and Related is its matter, else its contact. Example: locked Root &gt; locked
	/// contact Smith &gt; locked matter Case1 &gt; Docs gives [Docs] with Case1's matter. With no
	/// locked match the list keeps every folder and Related stays null.
	/// </summary>
	protected static (LinkedList<FolderJson> Folder, IdReferenceJson<Int64>? Related) GetRelativePath
		(LinkedList<FolderJson> Input)
	{
		var Output = Input.ToLinkedList();
		IdReferenceJson<Int64>? Related = null;

		FolderJson? RelativeToFolder = null;
		FolderJson? TopFolder = null;
		FolderJson? TopContact = null;
		FolderJson? TopMatter = null;

		foreach (var x in Output)
		{
			if (x.Locked)
			{
				if (x.Contact is not null && TopContact is null)
				{
					TopContact = x;
				}

				if (x.Matter is not null && TopMatter is null)
				{
					TopMatter = x;
				}

				if (x.Root && TopFolder is null)
				{
					TopFolder = x;
				}
			}
		}

		if ((TopMatter ?? TopContact ?? TopFolder) is { } RFolder)
		{
			RelativeToFolder = RFolder;

			Output = Output
				.SkipWhile(x => x != RelativeToFolder)
				.Skip(1)
				.ToLinkedList();

			Related = RelativeToFolder.Matter ?? (IdReferenceJson<Int64>?)RelativeToFolder.Contact;
		}

		return (Output, Related);
	}

	/// <summary>
	/// Follows Parent ids upward from FolderId, adding each folder at the front so the list runs
	/// from the root to the starting folder. The walk stops at a folder with no parent or one
	/// missing from the cache. A null FolderId gives an empty list.
	/// </summary>
	protected static LinkedList<FolderJson> GetFullPath(FolderCache Cache, Int64? FolderId)
	{
		var Output = new LinkedList<FolderJson>();

		for (var FoldId = FolderId; FoldId is not null;)
		{
			var Store = Cache.ById.TryGetValue(FoldId.Value);

			if (Store is not null)
			{
				Output.AddFirst(Store);
			}

			FoldId = Store?.Parent?.Id;
		}

		return Output;
	}

	protected static (String Id, String? Parent) GetParent(IdReferenceJson<Int64> Input)
	{
		switch (Input)
		{
			case IdReferenceJson<Int64, ContactJson>:
			{
				return ($"{Input.Id}", MigrationDbContextTables.ContactPacket);
			}
			case IdReferenceJson<Int64, MatterJson>:
			{
				return ($"{Input.Id}", MigrationDbContextTables.MatterPacket);
			}
			default:
			{
				return (TODO.ANSWER, TODO.ANSWER);
			}
		}
	}

	/// <summary>
	/// The id is turned into a string before prefixing, so a null id becomes empty text.
	/// </summary>
	protected static string GetCommunicationId(Int64? Id) => Frame.PrefixId($"{TRANSLATION_PREFIX}Communication_ID", $"{Id}");

	protected static string GetConversationId(Int64? Id) => Frame.PrefixId($"{TRANSLATION_PREFIX}Conversation_ID", $"{Id}");

	protected static string GetConversationMessageId(Int64? Id) => Frame.PrefixId($"{TRANSLATION_PREFIX}Conversation_Message_ID", $"{Id}");

	protected static string GetClientPortalId(Int64? Id) =>
		Frame.PrefixId($"{TRANSLATION_PREFIX}ClientPortal_ID", $"{Id}");

	protected static string GetClientPortalMessageId(Int64? Id) =>
		Frame.PrefixId($"{TRANSLATION_PREFIX}ClientPortalMessage_ID", $"{Id}");

	/// <summary>
	/// The medical record and damage ids use the custom object definition ids as their prefix
	/// instead of a text label.
	/// </summary>
	protected static string GetMedicalRecordId(Int64? Id) =>
		Frame.PrefixId(MedicalRecordCustomObjectDefinitionId, Id);

	protected static string GetDamageId(Int64? Id) =>
		Frame.PrefixId(DamageCustomObjectDefinitionId, Id);

	protected static string Serialize<T>(T Content) => ConfiguredJsonSerializers.Http.Serialize(Content);
}
