/*
 * Lets code read the numeric matter id from any record that implements it.
 */
namespace UniversalMigrator.Extract.CaseAdvantage.Legacy;

internal interface IHasMatterId
{
	long MatterId { get; }
}
