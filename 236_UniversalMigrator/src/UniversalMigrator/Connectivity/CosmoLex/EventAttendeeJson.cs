/*
 * An event attendee record keyed by a nullable id; ResponseStatus and Optional are left as untyped
 * objects.
 */
namespace UniversalMigrator.Connectivity.CosmoLex;

public record EventAttendeeJson : JsonBase<long?>
{
	public long? UserId { get; init; }
	public string Name { get; init; }
	public string EmailAddress { get; init; }
	public object ResponseStatus { get; init; }
	public object Optional { get; init; }
}
