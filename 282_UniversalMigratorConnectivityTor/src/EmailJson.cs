/*
 * Extends the shared email record with the matter lookup GUID read from _curo_matterid_value.
 */
#nullable enable
namespace UniversalMigrator.Connectivity.Tornedex;

public record EmailJson : DynamicsBase.EmailBaseJson
{
	#region Members

	readonly string _MatterId;
	[JsonPropertyName("_curo_matterid_value")]
	public string Matter_Id { get => _MatterId; init => _MatterId = value; }

	#endregion
}
