/*
 * Points the keyed endpoint at contact associations and adds a lookup of every association for one
 * contact. Both item and page results are read from the "ContactAssociation" node.
 */
using System;
using System.Collections.Immutable;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.TimeSolv;

public class ContactAssociationEndpoint : Endpoint<long, ContactAssociationJson>
{
    /// <summary>
    /// Sends a GET to the "Associations?ContactId=N" URI and reads the list from the item node. A
    /// null result becomes an empty list, so callers get an empty list instead of null.
    /// </summary>
    public async Task<ImmutableList<ContactAssociationJson>?> ListAsync(
        Int64         ContactId,
        Boolean?      ThrowOnException = null,
        CancellationToken Token = default) =>
        await ApiClient.SendAsync<ImmutableList<ContactAssociationJson>?>(
            ApiClient.DefaultBuilder.HttpGet().Uri(EndpointUri($"Associations?ContactId={ContactId}")),
            ItemResponseNode(),
            ThrowOnException,
            Token).DefaultAwait() ?? ImmutableList.Create<ContactAssociationJson>();

    protected override String ItemResponseNode() =>
        "ContactAssociation";

    protected override String PageResponseNode() =>
        ItemResponseNode();
}
