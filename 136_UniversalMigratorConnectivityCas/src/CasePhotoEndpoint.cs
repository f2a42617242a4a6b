/*
 * Query endpoint for case photos, with all behavior inherited from QueryEndpoint.
 */
namespace UniversalMigrator.Connectivity.CasePeer;

public class CasePhotoEndpoint : QueryEndpoint<CasePhotoJson, string>
{
}
