/*
 * Endpoint base for resources scoped under one contact, identified by ContactId.
 */
namespace UniversalMigrator.Connectivity.Obvano;

public class ContactSubEndpoint<TJson> : Endpoint<TJson>
{
    public required string ContactId { get; init; }
}
