// Stands in for EntityFrameworkCore.Jet.Data.DataAccessProviderType (EntityFrameworkCore.Jet, not
// served here).
namespace EntityFrameworkCore.Jet.Data;

/// <summary>
/// The driver an Access connection goes through.
/// </summary>
public enum DataAccessProviderType
{
	OleDb,
	Odbc,
}
