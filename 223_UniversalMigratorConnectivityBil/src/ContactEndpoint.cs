/*
 * Lists contacts from the API's lists/contacts path, paged by the base endpoint.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Bill4Time;

public class ContactEndpoint
    : Endpoint<long, ContactJson>
{
    protected override Uri ListFragment() => ApiUri("lists/contacts");
}
