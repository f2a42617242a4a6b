/*
 * Specializes CachedEndpoint for long keys with MedicalRecordJson and MedicalRecordStorage; every
 * member is inherited, and the constructor passes the client, endpoint and accessor on.
 */
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
namespace CYNOVIA.Clio.Caching {
  public class MedicalRecordCachedEndpoint : CachedEndpoint<long, MedicalRecordJson, MedicalRecordStorage> {
    public MedicalRecordCachedEndpoint(CachedApiClient ApiClient, Endpoint<long, MedicalRecordJson> Endpoint, TableAccessor<long, MedicalRecordJson, MedicalRecordStorage> TableAccessor) : base(ApiClient, Endpoint, TableAccessor) {
    }
  }
}
