/*
 * Base for endpoints scoped to one contact, whose id must be set at initialization.
 */
using System.Collections.Immutable;
using System.Net.Http;

namespace UniversalMigrator.Connectivity.Valravik;

public abstract class ContactAddressEndpoint : Endpoint
{
    public required string ContactId { get; init; }
}
