/*
 * Base endpoint tagged with the JSON item type; it adds no members.
 */
namespace UniversalMigrator.Connectivity.LexWorkplace;

public abstract class Endpoint<TJson> : Endpoint
{
}
