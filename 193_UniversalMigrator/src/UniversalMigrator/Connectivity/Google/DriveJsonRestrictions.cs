/*
 * JSON record of a drive's restriction flags plus a nested download restriction; any flag left
 * unset reads false.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Google;

public record DriveJsonRestrictions
: JsonRecord
{
	public bool CopyRequiresWriterPermission { get; init; }

	public bool DomainUsersOnly { get; init; }

	public bool DriveMembersOnly { get; init; }

	public bool AdminManagedRestrictions { get; init; }

	public bool SharingFoldersRequiresOrganizerPermission { get; init; }

	public DownloadRestrictionJson DownloadRestriction { get; init; }
}
