/*
 * Specializes the base annotation endpoint for AnnotationJson records and this ApiClient.
 */
namespace UniversalMigrator.Connectivity.Tornedex;

public class AnnotationEndpoint : UniversalMigrator.Connectivity.DynamicsBase.AnnotationEndpointBase<AnnotationJson, ApiClient>;
