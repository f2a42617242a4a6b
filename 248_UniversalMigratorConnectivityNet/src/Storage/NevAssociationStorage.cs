/*
 * Shared pair of normalized ids for ancestor and container link rows.
 */
namespace UniversalMigrator.Connectivity.NetDocuments.Storage;

public abstract class NevAssociationStorage : StorageBase
{
    public string EnvId { get; set; } = null!;
    public string AncestorEnvId { get; set; } = null!;
}
