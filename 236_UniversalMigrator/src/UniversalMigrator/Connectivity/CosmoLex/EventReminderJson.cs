/*
 * An event reminder record with a nullable id and numeric method, interval type and interval
 * value.
 */
namespace UniversalMigrator.Connectivity.CosmoLex;

public record EventReminderJson : JsonBase<long?>
{
	public long Method { get; init; }
	public long IntervalType { get; init; }
	public long IntervalValue { get; init; }
}
