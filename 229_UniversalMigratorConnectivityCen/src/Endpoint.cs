/*
 * Base for API endpoints; ApiClient must be set at creation.
 */
namespace UniversalMigrator.Connectivity.CenterBase;

public abstract class Endpoint
	: DisplayClass
{
	public required ApiClient ApiClient { get; init; }
}
