/*
 * Declares a contract whereby implementing types expose one read-only string value.
 */
namespace UniversalMigrator.Connectivity.Pelvato;
public interface ISbSyncValue
{
	string SbSyncValue { get; }
}
