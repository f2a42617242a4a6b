/*
 * Link row from an entry to one of its ancestors.
 */
namespace UniversalMigrator.Connectivity.NetDocuments.Storage;

public class NevAncestorStorage : NevAssociationStorage
{
}
