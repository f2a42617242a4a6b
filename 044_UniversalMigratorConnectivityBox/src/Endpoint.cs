/*
 * Base for endpoint classes, each requiring an ApiClient at initialization.
 */
namespace UniversalMigrator.Connectivity.Box;


public abstract class Endpoint : DisplayClass
{
    public required ApiClient ApiClient { get; init; }
}
