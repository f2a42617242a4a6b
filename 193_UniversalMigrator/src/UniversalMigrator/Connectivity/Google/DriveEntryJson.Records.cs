/*
 * Records that describe Google Drive permission entries and shortcut targets as they appear in
 * Drive JSON. Both derive from JsonRecord. PermissionJson maps the JSON "permissionId" field onto
 * its inherited Id.
 */
using System.Net.Http.Headers;
using System.Net.Http;
using System.Text.Json.Serialization;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Google;

public record PermissionJson : JsonRecord<string>
{
	/*

{
  "permissions": [
    {
      "type": "user",
      "role": "owner",
      "kind": "drive#permission",
      "allowFileDiscovery": false
    }
  ]
}

	 */


	[JsonPropertyName("permissionId")]
	public override string Id { get; init; } = default!;

	/// <summary>
	/// The default! initializers only silence nullable warnings, so a string field absent from the
	/// JSON stays null.
	/// </summary>
	public string DisplayName { get; init; } = default!;
	public string Type { get; init; } = default!;
	public string Kind { get; init; } = default!;
	public string PhotoLink { get; init; } = default!;
	public string EmailAddress { get; init; } = default!;
	public string Role { get; init; } = default!;
	/// <summary>
	/// Being non-nullable, a missing AllowFileDiscovery reads as false, whereas Deleted stays null
	/// when absent.
	/// </summary>
	public bool AllowFileDiscovery { get; init; }
	public string Domain { get; init; } = default!;
	public bool? Deleted { get; init; }
	public string View { get; init; } = default!;
}
public record DriveEntryJsonShortcutDetails : JsonRecord
{
	/*
{
  "shortcutDetails": {
    "targetId": "",
    "targetMimeType": "application/vnd.google-apps.document",
  },
}

	 */

	public string TargetId { get; init; } = default!;
	public string TargetMimeType { get; init; } = default!;

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// The base display comes first, then the target id goes into Data and the MIME type into
		// Postfix.
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.AddExpression(this.TargetId)
			.Postfix.AddExpression(this.TargetMimeType)
			;
	}
}
