/*
 * Fixed person Id string. Given to PersonItemEndpoint, it requests /people/-me-.
 */
namespace UniversalMigrator.Connectivity.Alfresco;

public static class PersonJsonIds
{
     public static string Current { get; } = "-me-";
     
}
