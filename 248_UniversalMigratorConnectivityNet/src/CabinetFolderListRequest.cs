/*
 * Record with no members of its own beyond CabinetIdRequest; its copy constructor only forwards to
 * the base copy.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.NetDocuments;

public record CabinetFolderListRequest : CabinetIdRequest
{
	public CabinetFolderListRequest()
	{
	}

	protected CabinetFolderListRequest ( CabinetFolderListRequest original ) : base ( original )
	{
	}
}
