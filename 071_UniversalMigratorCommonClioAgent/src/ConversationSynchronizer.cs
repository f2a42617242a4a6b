/*
 * Loads conversations through the base EndpointSynchronizer with four combined filters rather than
 * one unfiltered request, so the Conversations endpoint is queried for each ForUser and Archived
 * pairing.
 */
using System.Threading.Tasks;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Json.Requests;
using CYNOVIA.Clio.Entities.Json.Responses;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;

namespace UniversalMigrator.Common.Clio.Agents;

public class ConversationSynchronizer(ApiClientInfoResults ApiClientResults, ILogger Logger)
    : EndpointSynchronizer<long, ConversationJson, ConversationStorage>(ApiClientResults, Logger)
{
    protected override Task InitializeAsync()
    {
        // The four entries cover every true/false pairing of ForUser and Archived, each pair
        // joined with the + operator into one request.
        IEnumerable<RequestJson> Filters =
        [
            FilterRequests.ForUser(false) + FilterRequests.Archived(false),
            FilterRequests.ForUser(false) + FilterRequests.Archived(true),
            FilterRequests.ForUser(true) + FilterRequests.Archived(false),
            FilterRequests.ForUser(true) + FilterRequests.Archived(true),
        ];
        return InitializeAsync(x => x.Conversations, Filters);
    }
}
