/*
 * Fixed numeric report identifiers, matching the long reportID field of ReportRequest.
 */
namespace UniversalMigrator.Connectivity.Tallerel;

public static class ReportIds
{
	public static long ContactReport => 12L;

	public static long MatterReport => 1L;
}
