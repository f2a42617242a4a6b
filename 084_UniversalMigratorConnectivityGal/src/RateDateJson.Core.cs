/*
 * Pairs a rate with an effective date stored as a long.
 */
namespace UniversalMigrator.Connectivity.Galnonix;

public partial record RateDateJson : JsonBase
{
	public required long EffectiveDate { get; init; }

	public required decimal Rate { get; init; }
}
