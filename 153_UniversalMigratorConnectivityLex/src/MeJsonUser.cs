/*
 * Current-user details: a numeric id, display name and type string.
 */
namespace UniversalMigrator.Connectivity.LexWorkplace;
public record MeJsonUser : JsonRecord<long>
{
	public string? DisplayName { get; init; }
	public string? Type { get; init; }
}
