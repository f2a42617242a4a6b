/*
 * Exposes one fixed XML metadata string, assigned once in the static constructor and read-only
 * afterwards.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop;

public static class MetaInfoXmls
{
	public static string Default { get; }

	static MetaInfoXmls()
	{
		Default = "<MetaInfo xmlns=\"http://schemas.datacontract.org/2004/07/OfficeExpress.Contracts.DataContracts\"><LeapVersion i:nil=\"true\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\" /><PCName>WINDOWS-TOWER</PCName></MetaInfo>";
	}
}
