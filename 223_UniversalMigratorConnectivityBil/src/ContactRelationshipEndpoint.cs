/*
 * Lists contact relationships from the API's lists/contact-relationships path, paged by the base
 * endpoint.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Bill4Time;

public class ContactRelationshipEndpoint
    : Endpoint<long, ContactRelationshipJson>
{
    protected override Uri ListFragment() => ApiUri("lists/contact-relationships");
}
