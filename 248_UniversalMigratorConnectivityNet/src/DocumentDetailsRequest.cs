/*
 * Identifies a document by the environment id inherited from EnvRequest.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

public record DocumentDetailsRequest : EnvRequest;
