/*
 * Holds the field name "URI" for a web address value.
 */
namespace UniversalMigrator.Connectivity.Quickbooks;

public static class WebAddressSchema
{
    public const string Value = "URI";
}
