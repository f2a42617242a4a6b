/*
 * A table endpoint typed to resource records, adding nothing to its base class.
 */
namespace UniversalMigrator.Connectivity.LandeDex;

public class ResourceEndpoint:TableEndpoint<ResourceJson>;
