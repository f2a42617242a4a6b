/*
 * Offers a shared default factory whose overridable Create returns a new
 * DefaultBulkSearchDelayProvider.
 */
namespace CYNOVIA.Clio.Http.Operations;

public static class BulkSearchDelayFactories
{
	public static BulkSearchDelayFactory Default { get; } = new();
}

public class BulkSearchDelayFactory
{
	public virtual IBulkSearchDelayProvider Create() => new DefaultBulkSearchDelayProvider();
}
