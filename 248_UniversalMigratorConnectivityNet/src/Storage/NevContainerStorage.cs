/*
 * Link row from an entry to a container it is located in.
 */
namespace UniversalMigrator.Connectivity.NetDocuments.Storage;

public class NevContainerStorage : NevAssociationStorage
{
}
