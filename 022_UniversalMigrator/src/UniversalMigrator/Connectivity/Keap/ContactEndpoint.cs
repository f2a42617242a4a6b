/*
 * Points at contacts, under the shard's API host.
 */
namespace UniversalMigrator.Connectivity.Keap;

public class ContactEndpoint : JsonEndpoint<ContactJson>
{
	protected override string GetFragment() => "/v1/contacts";
}
