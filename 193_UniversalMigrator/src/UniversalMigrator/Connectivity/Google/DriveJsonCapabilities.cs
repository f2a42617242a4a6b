/*
 * Maps a Drive capabilities JSON object onto read-only boolean flags, one per JSON property, each
 * naming an action the current caller may or may not perform. System.Text.Json matches each
 * property by its JsonPropertyName attribute, so the C# names can change freely, but the attribute
 * strings must match the wire keys exactly.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Google;

/// <summary>
/// Values are set only during deserialization or through init. A key missing from the JSON leaves
/// its flag false, so false cannot tell "denied" apart from "not reported".
/// </summary>
public record DriveJsonCapabilities : JsonRecord
{
	[JsonPropertyName("canAddChildren")]
	public bool CanAddChildren { get; init; }

	[JsonPropertyName("canComment")]
	public bool CanComment { get; init; }

	[JsonPropertyName("canCopy")]
	public bool CanCopy { get; init; }

	[JsonPropertyName("canDeleteDrive")]
	public bool CanDeleteDrive { get; init; }

	[JsonPropertyName("canDownload")]
	public bool CanDownload { get; init; }

	[JsonPropertyName("canEdit")]
	public bool CanEdit { get; init; }

	[JsonPropertyName("canListChildren")]
	public bool CanListChildren { get; init; }

	[JsonPropertyName("canManageMembers")]
	public bool CanManageMembers { get; init; }

	[JsonPropertyName("canReadRevisions")]
	public bool CanReadRevisions { get; init; }

	/// <summary>
	/// CanRename and CanRenameDrive below are read from separate JSON keys, so one can be true
	/// while the other is false.
	/// </summary>
	[JsonPropertyName("canRename")]
	public bool CanRename { get; init; }

	[JsonPropertyName("canRenameDrive")]
	public bool CanRenameDrive { get; init; }

	[JsonPropertyName("canChangeDriveBackground")]
	public bool CanChangeDriveBackground { get; init; }

	[JsonPropertyName("canShare")]
	public bool CanShare { get; init; }

	[JsonPropertyName("canChangeCopyRequiresWriterPermissionRestriction")]
	public bool CanChangeCopyRequiresWriterPermissionRestriction { get; init; }

	[JsonPropertyName("canChangeDomainUsersOnlyRestriction")]
	public bool CanChangeDomainUsersOnlyRestriction { get; init; }

	[JsonPropertyName("canChangeDriveMembersOnlyRestriction")]
	public bool CanChangeDriveMembersOnlyRestriction { get; init; }

	[JsonPropertyName("canChangeSharingFoldersRequiresOrganizerPermissionRestriction")]
	public bool CanChangeSharingFoldersRequiresOrganizerPermissionRestriction { get; init; }

	[JsonPropertyName("canResetDriveRestrictions")]
	public bool CanResetDriveRestrictions { get; init; }

	[JsonPropertyName("canDeleteChildren")]
	public bool CanDeleteChildren { get; init; }

	[JsonPropertyName("canTrashChildren")]
	public bool CanTrashChildren { get; init; }

	[JsonPropertyName("canChangeDownloadRestriction")]
	public bool CanChangeDownloadRestriction { get; init; }
}
