/*
 * Holds reserved custom field names, such as the bill recipient marker.
 */
namespace UniversalMigrator.Common.Clio.Agents;

public static class SpecialCustomFieldNames
{
    public static string BillRecipient 
        => "!Bill-Recipient";
}
