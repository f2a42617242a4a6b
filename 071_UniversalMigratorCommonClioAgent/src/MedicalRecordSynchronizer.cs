/*
 * Loads medical records by passing the base EndpointSynchronizer a selector for the MedicalRecords
 * endpoint, with long keys and no request filters given.
 */
using System.Threading.Tasks;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Json.Requests;
using CYNOVIA.Clio.Entities.Json.Responses;
using CYNOVIA.Clio.Entities.Storage;

namespace UniversalMigrator.Common.Clio.Agents;

public class MedicalRecordSynchronizer(ApiClientInfoResults ApiClientResults, ILogger Logger)
    : EndpointSynchronizer<long, MedicalRecordJson, MedicalRecordStorage>(ApiClientResults, Logger)
{
    protected override Task InitializeAsync()
        => InitializeAsync(x => x.MedicalRecords);
}
