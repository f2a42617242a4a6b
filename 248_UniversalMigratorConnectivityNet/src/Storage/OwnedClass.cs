/*
 * Base of the flag types mapped as owned parts of NevStorage.
 */
namespace UniversalMigrator.Connectivity.NetDocuments.Storage;

public class OwnedClass : DisplayClass
{
}
