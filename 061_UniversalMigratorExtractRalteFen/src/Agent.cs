/*
 * Serves as the shared base for extraction agents that read rows of one legacy type and turn them
 * into migration records. Rows come from the injected legacy database, while the static helpers
 * give derived agents consistent ids for each target record kind, resolve lookup codes and user
 * names through caches, and rebuild folder paths from a folder cache. The legacy database and the
 * target time zone are required init properties, so both are set when the agent is created.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.RalteFen.Agents;
using UniversalMigrator.Extract.RalteFen.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.RalteFen;

internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
	where TOptions : class
{
	/// <summary>
	/// Readable only by derived agents; it is the source of the rows returned by GetItemsAsync.
	/// </summary>
	public required LegacyDatabase LegacyDb { protected get; init; }

	/// <summary>
	/// Readable only by derived agents; its type matches what AgentHelpers.WithMeta takes for
	/// converting legacy update times.
	/// </summary>
	public required Target_TimeZone_Resolved TargetTimeZone { protected get; init; }

	protected Agent()
	{
	}

	/// <summary>
	/// Returns the legacy database's sequence of TData rows and passes the cancellation token
	/// through; no filtering or mapping happens here.
	/// </summary>
	protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token)
	{
		return LegacyDb.ListAsync<TData>(Token);
	}

	#region IDs

	/// <summary>
	/// Each single-key builder in this region prefixes the legacy key with a fixed record-kind name
	/// through Frame.PrefixId.
	/// </summary>
	protected static string GetAddressId(string Id)
	{
		return Frame.PrefixId("Address", Id);
	}

	protected static string GetCalendarEntryId(string Id)
	{
		return Frame.PrefixId("CalendarEntry", Id);
	}

	protected static string GetCalendarEntryParticipatingContactId((string? CalendarEntryId, string? ContactId) Id)
	{
		return GetCalendarEntryParticipatingContactId(Id.CalendarEntryId, Id.ContactId);
	}

	/// <summary>
	/// Null parts become empty strings before aggregation, so a link with a missing side still
	/// yields an id.
	/// </summary>
	protected static string GetCalendarEntryParticipatingContactId(string? CalendarEntryId, string? ContactId)
	{
		return Frame.AggregateId("CalendarEntry_With_Contact", CalendarEntryId ?? "", ContactId ?? "");
	}

	protected static string GetContactId(string Id)
	{
		return Frame.PrefixId("Contact", Id);
	}

	/// <summary>
	/// Unlike the other builders, the prefix is the caller-supplied parent type, so definitions
	/// with the same subject under different parent types get different prefixes.
	/// </summary>
	protected static string GetCustomFieldDefinitionId(string ParentType, string Subject)
	{
		return Frame.PrefixId(ParentType, Subject);
	}

	protected static string GetDocumentFileId(string Id)
	{
		return Frame.PrefixId("DocumentFile", Id);
	}

	protected static string GetDocumentFileVersionId(string Id)
	{
		return Frame.PrefixId("DocumentFileVersion", Id);
	}

	protected static string GetDocumentFolderId(string Id)
	{
		return Frame.PrefixId("DocumentFolder", Id);
	}

	protected static string GetDocumentFolderTagRelatedDocumentFolderId((string? TagId, string? DocumentId) Id)
	{
		return GetDocumentFolderTagRelatedDocumentFolderId(Id.TagId, Id.DocumentId);
	}

	protected static string GetDocumentFolderTagRelatedDocumentFolderId(string? TagId, string? DocumentId)
	{
		return Frame.AggregateId("DocumentFolderTag_Related_DocumentFolder", TagId ?? "", DocumentId ?? "");
	}

	protected static string GetDocumentTagRelatedDocumentFileId((string? TagId, string? DocumentId) Id)
	{
		return GetDocumentTagRelatedDocumentFileId(Id.TagId, Id.DocumentId);
	}

	protected static string GetDocumentTagRelatedDocumentFileId(string? TagId, string? DocumentId)
	{
		return Frame.AggregateId("DocumentTag_Related_DocumentFile", TagId ?? "", DocumentId ?? "");
	}

	protected static string GetLookUpCodeId(string Id)
	{
		return Frame.PrefixId("LookUpCode", Id);
	}

	protected static string LookUpCodeTypeId(string Id)
	{
		return Frame.PrefixId("LookUpCodeType", Id);
	}

	protected static string GetOfficeId(string Id)
	{
		return Frame.PrefixId("Office", Id);
	}

	protected static string GetPostalAddressId(string Id)
	{
		return Frame.PrefixId("PostalAddress", Id);
	}

	protected static string GetTaskEntryCategoryRelatedTaskEntryId((string? TagId, string? TaskId) Id)
	{
		return GetTaskEntryCategoryRelatedTaskEntryId(Id.TagId, Id.TaskId);
	}

	protected static string GetTaskEntryCategoryRelatedTaskEntryId(string? TagId, string? TaskId)
	{
		return Frame.AggregateId("TaskEntryCategory_Related_TaskEntry", TagId ?? "", TaskId ?? "");
	}

	protected static string GetTaskEntryId(string Id)
	{
		return Frame.PrefixId("TaskEntry", Id);
	}

	protected static string GetUserId(string Id)
	{
		return AgentHelpers.GetUserId(Id);
	}

	#endregion

	#region Lookup_Codes

	/// <summary>
	/// Each wrapper in this region, and GetTaskEntryContextId_BySubject, fixes one lookup category
	/// and returns the prefixed lookup code id, or the subject unchanged when the cache has no
	/// code.
	/// </summary>
	protected static string GetCalendarEntryContextId_BySubject(LookUpCodeCache_ByLookUpCodeCategory_BySubject Cache, string Subject)
	{
		return GetLookUpCodeId_ByLookUpCodeCategory_BySubject(Cache, LookUpCodeCategory.CalendarEntryCategory, Subject);
	}

	protected static string GetContactCategoryId_BySubject(LookUpCodeCache_ByLookUpCodeCategory_BySubject Cache, string Subject)
	{
		return GetLookUpCodeId_ByLookUpCodeCategory_BySubject(Cache, LookUpCodeCategory.ContactsCategory, Subject);
	}

	protected static string GetDocumentStatusId_BySubject(LookUpCodeCache_ByLookUpCodeCategory_BySubject Cache, string Subject)
	{
		return GetLookUpCodeId_ByLookUpCodeCategory_BySubject(Cache, LookUpCodeCategory.DocumentStatus, Subject);
	}

	protected static string GetDocumentTypeId_BySubject(LookUpCodeCache_ByLookUpCodeCategory_BySubject Cache, string Subject)
	{
		return GetLookUpCodeId_ByLookUpCodeCategory_BySubject(Cache, LookUpCodeCategory.DocumentType, Subject);
	}

	protected static string GetFolderJurisdictionId_BySubject(LookUpCodeCache_ByLookUpCodeCategory_BySubject Cache, string Subject)
	{
		return GetLookUpCodeId_ByLookUpCodeCategory_BySubject(Cache, LookUpCodeCategory.FolderJurisdiction, Subject);
	}

	protected static string GetFolderStatusId_BySubject(LookUpCodeCache_ByLookUpCodeCategory_BySubject Cache, string Subject)
	{
		return GetLookUpCodeId_ByLookUpCodeCategory_BySubject(Cache, LookUpCodeCategory.FolderStatus, Subject);
	}

	protected static string GetFolderTagId_BySubject(LookUpCodeCache_ByLookUpCodeCategory_BySubject Cache, string Subject)
	{
		return GetLookUpCodeId_ByLookUpCodeCategory_BySubject(Cache, LookUpCodeCategory.FolderTag, Subject);
	}

	protected static string GetFolderTypeId_BySubject(LookUpCodeCache_ByLookUpCodeCategory_BySubject Cache, string Subject)
	{
		return GetLookUpCodeId_ByLookUpCodeCategory_BySubject(Cache, LookUpCodeCategory.FolderType, Subject);
	}

	#endregion

	#region Migrated_Folders

	/// <summary>
	/// Walks up from FolderId through ParentFolderId and adds each cached folder at the front, so
	/// the list runs from the topmost folder down to FolderId's folder. The walk stops at an id
	/// missing from the cache or at a folder already seen, so a parent cycle cannot loop forever.
	/// Example: C with parent B, and B with parent A whose parent is not cached, gives [A, B, C];
	/// an uncached FolderId gives an empty list.
	/// </summary>
	internal static List<DocumentFolder> GetFolderStack(FoldersCache Cache, string FolderId)
	{
		LinkedList<DocumentFolder> FolderStack = [];

		HashSet<string> Ids = [];

		for (var Id = FolderId; ; )
		{
			if (Cache.ById.TryGetValue(Id, null) is { } Item && Ids.Add(Item.Id) is true)
			{
				FolderStack.AddFirst(Item);

				Id = Item.ParentFolderId;
			}
			else
			{
				break;
			}
		}

		return [.. FolderStack];
	}

	internal static string GetFolderPathAbsolute(FoldersCache Cache, string FolderId)
	{
		var FolderStack = GetFolderStack(Cache, FolderId);

		return FolderNames.JoinFolderName([.. from x in FolderStack select x.FolderName]);
	}

	/// <summary>
	/// Searches the stack from the deepest folder upward for the nearest folder typed as a matter;
	/// that folder becomes the workspace, and only the folders below it form the name. Example: [A,
	/// M, X, Y] with M a matter gives M's folder id, the matter packet table name and the joined
	/// name of X and Y. Without a matter folder, the workspace id and type stay empty and the whole
	/// stack is joined.
	/// </summary>
	internal static (string WorkspaceId, string WorkspaceType, string FolderName) GetFolderPathRelative(FoldersCache Cache, string FolderId)
	{
		var FolderStack = GetFolderStack(Cache, FolderId);

		var WorkspaceId = "";
		var WorkspaceType = "";

		var FolderStackSub = FolderStack.ToList();

		for (var i = FolderStackSub.Count - 1; i >= 0; i--)
		{
			if (FolderStackSub[i].Type_Subjects.Contains(DocumentFolderTypes.Matter))
			{
				WorkspaceId = GetDocumentFolderId(FolderStackSub[i].Id);
				WorkspaceType = MigrationDbContextTables.MatterPacket;

				// Keeps only the entries after i; when the matter folder is the deepest one, the
				// count is zero and no names remain.
				FolderStackSub = FolderStackSub.Slice(i + 1, FolderStackSub.Count - (i + 1));

				break;
			}
		}

		var FolderName = FolderNames.JoinFolderName([.. from x in FolderStackSub select x.FolderName]);

		return (WorkspaceId, WorkspaceType, FolderName);
	}

	#endregion

	#region LookUpCode

	/// <summary>
	/// Uses the first cached code for the (category, subject) pair; without one, the subject itself
	/// is returned, so callers get either a prefixed code id or the raw subject text.
	/// </summary>
	protected static string GetLookUpCodeId_ByLookUpCodeCategory_BySubject(LookUpCodeCache_ByLookUpCodeCategory_BySubject Cache, LookUpCodeCategory Category, string Subject)
	{
		var Value = Subject;

		if (Cache.ByIds[(Category, Subject)].FirstOrDefault() is { } LookUpCode)
		{
			Value = GetLookUpCodeId(LookUpCode.Id);
		}

		return Value;
	}

	protected static string GetTaskEntryContextId_BySubject(LookUpCodeCache_ByLookUpCodeCategory_BySubject Cache, string Subject)
	{
		return GetLookUpCodeId_ByLookUpCodeCategory_BySubject(Cache, LookUpCodeCategory.TaskEntryContext, Subject);
	}

	#endregion

	#region Users

	/// <summary>
	/// Same fallback as for lookup codes: the first cached user with this name gives a prefixed
	/// user id, otherwise the user name is returned as is.
	/// </summary>
	protected static string GetUserId_ByUserName(UserCache_ByUserName UserCache, string UserName)
	{
		var Value = UserName;

		if (UserCache.ByIds[UserName].FirstOrDefault() is { } User)
		{
			Value = GetUserId(User.Id);
		}

		return Value;
	}


	#endregion

	#region Customs

	/// <summary>
	/// Names of custom fields; the contact, document and folder private flags all use the one name
	/// "Is Private".
	/// </summary>
	protected static string Custom_Contact_Company { get; } = "Contact_Company";

	protected static string Custom_Contact_IsPrivate { get; } = "Is Private";

	protected static string Custom_Document_FileDate { get; } = "Document_FileDate";

	protected static string Custom_Document_IsPrivate { get; } = "Is Private";

	protected static string Custom_Document_Status { get; } = "Document_Status";

	protected static string Custom_Document_UploadedById { get; } = "Document_UploadedById";

	protected static string Custom_Document_FolderId { get; } = "Document_FolderId";

	protected static string Custom_Folder_AssignedToUserId { get; } = "Folder_AssignedToUserId";

	protected static string Custom_Folder_DateClosed { get; } = "Folder_DateClosed";

	protected static string Custom_Folder_DateOpened { get; } = "Folder_DateOpened";

	protected static string Custom_Folder_FolderStatus { get; } = "Folder_FolderStatus";

	protected static string Custom_Folder_IsPrivate { get; } = "Is Private";

	protected static string Custom_Folder_Jurisdiction { get; } = "Folder_Jurisdiction";

	#endregion
}
