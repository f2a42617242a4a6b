/*
 * Holds the "me" response; User stays null when absent.
 */
namespace UniversalMigrator.Connectivity.LexWorkplace;

using System.Collections.Immutable;

public partial record MeJson : System.Text.Json.JsonRecord
{
	public ImmutableArray<MeJsonUser>? User { get; init; } = null;
}
