// The text of these tables (the agents' display names, log and note texts, the default cabinet, the
// migration account's id and the key formats) is not in this repository: each constant or accessor
// gives its own name.

namespace UniversalMigrator.Inject.NetDocuments
{
	internal partial class Localizer
	{
		/// <summary>
		/// The agent names are private consts, so only code inside Localizer can read them, in
		/// whichever partial declaration that code sits. Each holds its own identifier:
		/// ContactAgentName is "ContactAgentName".
		/// </summary>
		private const string ApiClientAuthenticationAgentName = nameof(ApiClientAuthenticationAgentName);
		private const string ApiClientInfoAgentName = nameof(ApiClientInfoAgentName);
		private const string BrowserAuthenticationAgentName = nameof(BrowserAuthenticationAgentName);
		private const string CabinetResolverAgentName = nameof(CabinetResolverAgentName);
		private const string ContactAgentName = nameof(ContactAgentName);
		private const string CustomFieldDefinitionAgentName = nameof(CustomFieldDefinitionAgentName);
		private const string CustomFieldDefinitionPicklistAgentName = nameof(CustomFieldDefinitionPicklistAgentName);
		private const string DocumentCategory1AgentName = nameof(DocumentCategory1AgentName);
		private const string DocumentCategory2AgentName = nameof(DocumentCategory2AgentName);
		private const string DocumentFileAgentName = nameof(DocumentFileAgentName);
		private const string DocumentFolderAgentName = nameof(DocumentFolderAgentName);
		private const string MatterAgentName = nameof(MatterAgentName);
		/// <summary>
		/// The two user-agent names end in Active and Archived and are distinct values:
		/// "UserAgent_Active_Name" and "UserAgent_Archived_Name".
		/// </summary>
		private const string UserAgent_Active_Name = nameof(UserAgent_Active_Name);
		private const string UserAgent_Archived_Name = nameof(UserAgent_Archived_Name);
		private const string UserAuthenticationAgentName = nameof(UserAuthenticationAgentName);
	}

	internal static class AppConstants
	{
		/// <summary>
		/// MigrationSystemAccountId is the string "MigrationSystemAccountId". As a public const in
		/// an internal class, it is visible only within this assembly.
		/// </summary>
		public const string MigrationSystemAccountId = nameof(MigrationSystemAccountId);
	}

	internal static class UniversalMigrator_OCX_Jars
	{
		/// <summary>
		/// Authorization_Cabinet holds "Authorization_Cabinet" and, being const, can be used as a
		/// case label or attribute argument.
		/// </summary>
		public const string Authorization_Cabinet = nameof(Authorization_Cabinet);
	}
}

namespace UniversalMigrator.Inject.NetDocuments.Agents
{
	internal static class AgentText
	{
		/// <summary>
		/// Every AgentText member is a parameterless method that returns its own name, so
		/// AgentText.UploadingVersion() returns "UploadingVersion" on each call. Because they are
		/// methods, none of them can be used where a constant is required.
		/// </summary>
		public static string AttributeCount() => nameof(AttributeCount);
		public static string AttributeValue() => nameof(AttributeValue);
		public static string AttributesElapsed() => nameof(AttributesElapsed);
		public static string CollectingAttributes() => nameof(CollectingAttributes);
		/// <summary>
		/// ContentTooLarge and ContentTooLarge_Unit are two separate texts, as are SkippingVersions
		/// and SkippingVersions_Detail. Each returns only its own name, with no value filled in.
		/// </summary>
		public static string ContentTooLarge() => nameof(ContentTooLarge);
		public static string ContentTooLarge_Unit() => nameof(ContentTooLarge_Unit);
		public static string CreatedEmptyDocument() => nameof(CreatedEmptyDocument);
		public static string FetchingCurrentParents() => nameof(FetchingCurrentParents);
		public static string FinishedVersion() => nameof(FinishedVersion);
		public static string FolderLookupFailed() => nameof(FolderLookupFailed);
		public static string FolderTimings() => nameof(FolderTimings);
		public static string FolderUnchanged() => nameof(FolderUnchanged);
		public static string Label_Category() => nameof(Label_Category);
		public static string Label_Comments() => nameof(Label_Comments);
		public static string Label_Custom() => nameof(Label_Custom);
		public static string Label_LegacyDocId() => nameof(Label_LegacyDocId);
		public static string Label_UniversalId() => nameof(Label_UniversalId);
		public static string LoadingVersionNotes() => nameof(LoadingVersionNotes);
		public static string MovedToFolder() => nameof(MovedToFolder);
		public static string MovingToFolder() => nameof(MovingToFolder);
		public static string ProfileAttributeValues() => nameof(ProfileAttributeValues);
		public static string Reason_Accepted() => nameof(Reason_Accepted);
		public static string Reason_Skipped() => nameof(Reason_Skipped);
		public static string RemovingFromOldParent() => nameof(RemovingFromOldParent);
		public static string SettingAttributes() => nameof(SettingAttributes);
		public static string SettingVersionMetadata() => nameof(SettingVersionMetadata);
		public static string SkippingVersions() => nameof(SkippingVersions);
		public static string SkippingVersions_Detail() => nameof(SkippingVersions_Detail);
		public static string UpdatingVersionDescription() => nameof(UpdatingVersionDescription);
		public static string UploadVersionFailed() => nameof(UploadVersionFailed);
		public static string UploadedVersion() => nameof(UploadedVersion);
		public static string UploadingVersion() => nameof(UploadingVersion);
		public static string VersionsFound() => nameof(VersionsFound);
	}

	/// <summary>
	/// Unlike AgentText, Strings holds const texts. The Agents_UserAgent_ keys group the user
	/// agent's texts by their Debug or Error segment.
	/// </summary>
	internal static class Strings
	{
		public const string Agents_UserAgent_Debug_CabinetNameDetails = nameof(Agents_UserAgent_Debug_CabinetNameDetails);
		public const string Agents_UserAgent_Debug_CreateNetDocumentsUserAccount = nameof(Agents_UserAgent_Debug_CreateNetDocumentsUserAccount);
		public const string Agents_UserAgent_Debug_ExistingNetDocumentsUser = nameof(Agents_UserAgent_Debug_ExistingNetDocumentsUser);
		public const string Agents_UserAgent_Debug_GetUserCabinetName = nameof(Agents_UserAgent_Debug_GetUserCabinetName);
		public const string Agents_UserAgent_Debug_NetDocuments_FindUserProfile = nameof(Agents_UserAgent_Debug_NetDocuments_FindUserProfile);
		public const string Agents_UserAgent_Debug_NoExistingNetDocumentsUser = nameof(Agents_UserAgent_Debug_NoExistingNetDocumentsUser);
		public const string Agents_UserAgent_Debug_ReactivateExistingUser = nameof(Agents_UserAgent_Debug_ReactivateExistingUser);
		public const string Agents_UserAgent_Error_CriticalRecoveryOptionDisabled = nameof(Agents_UserAgent_Error_CriticalRecoveryOptionDisabled);
		public const string Agents_UserAgent_Error_DestinationKind = nameof(Agents_UserAgent_Error_DestinationKind);
		public const string BreakMarker = nameof(BreakMarker);
		public const string Bytes = nameof(Bytes);
		public const string ContentNotImported = nameof(ContentNotImported);
		/// <summary>
		/// DocumentId_0, Error_0 and Notes_0 end in _0, but their values contain no braces.
		/// string.Format(Strings.Error_0, x) therefore returns "Error_0" unchanged and ignores x.
		/// </summary>
		public const string DocumentId_0 = nameof(DocumentId_0);
		public const string Error_0 = nameof(Error_0);
		public const string FileIsEmpty = nameof(FileIsEmpty);
		public const string FileIsLargerThan = nameof(FileIsLargerThan);
		public const string FileNotFoundOnDisk = nameof(FileNotFoundOnDisk);
		public const string NoAdditionalInformation = nameof(NoAdditionalInformation);
		public const string Notes_0 = nameof(Notes_0);
		public const string Reason = nameof(Reason);
		public const string VersionId = nameof(VersionId);
		public const string VersionPath = nameof(VersionPath);
	}

	internal static class SR
	{
		/// <summary>
		/// The leading underscore is part of the value: "_NetDocuments_Build_InvalidKeyFormat".
		/// </summary>
		public const string _NetDocuments_Build_InvalidKeyFormat = nameof(_NetDocuments_Build_InvalidKeyFormat);
	}

	internal static class KnownAttributeTypes
	{
		/// <summary>
		/// KnownAttributeTypes.Id is "Id", the same text as Column.Id in the CasePeer extract,
		/// though it is a separate constant in a separate namespace.
		/// </summary>
		public const string Id = nameof(Id);
	}
}
