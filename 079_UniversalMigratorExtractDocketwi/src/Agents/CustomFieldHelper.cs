/*
 * Each property returns its own name through nameof, so Original_Id yields "Original_Id".
 */
namespace UniversalMigrator.Extract.Docketwise.Agents;

internal static class CustomFieldHelper
{
    public static string Original_Id => nameof(Original_Id);

    public static string ContactType_Id => nameof(ContactType_Id);

    public static string ProspectStage_Id => nameof(ProspectStage_Id);
}
