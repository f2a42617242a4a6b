/*
 * Reads a CSV row's Enabled text as a yes/no flag through HumanCsvs.IsTrue.
 */
namespace UniversalMigrator.Agents;

public static partial class AuthorizationCsvs
{
    public static bool IsEnabled(this AuthorizationCsv Input)
        => HumanCsvs.IsTrue(Input.Enabled);
}
