/*
 * Gives the FirmJson query endpoint its default path under /CasePacer/api.
 */
namespace UniversalMigrator.Connectivity.CasePacer;

public class FirmEndpoint : QueryEndpoint<FirmJson>
{
	protected override String GetDefaultPath()
		=> "/CasePacer/api/Firm";
}
