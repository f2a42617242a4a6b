/*
 * Reads folder and cabinet settings from string dictionaries under keys taken from property names,
 * and puts workspace values into email format templates.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.IManageWork;

public static partial class NameValuePairs
{
    public static string SubClassKey { get; } = nameof(SubClass);
    public static string IsOptionalKey { get; } = nameof(FolderField.IsOptional);
    public static string CanRenameKey { get; } = nameof(FolderField.CanBeRenamed);
    public static string DefaultSecurityKey { get; } = nameof(CabinetMigrationSettings.DefaultSecurity);
    public static string EmailFormatKey { get; } = nameof(BasicFieldCreate.EmailFormat);

    /// <summary>
    /// The template goes through Coalesce, and then every {{EmailFormat}} placeholder is replaced,
    /// ignoring case: "Memo {{emailformat}}" with "Html" gives "Memo Html".
    /// </summary>
    public static string? GetWorkspaceValue(string? Template, string WorkspaceValue)
        => Template.Coalesce().Replace(InheritFromWorkspaceValue, WorkspaceValue, StringComparison.InvariantCultureIgnoreCase);

    /// <summary>
    /// Four braces on each side collapse to two in an interpolated string, so the placeholder reads
    /// {{EmailFormat}}.
    /// </summary>
    public static string InheritFromWorkspaceValue { get; } = $"{{{{{nameof(MailSettingsJson.EmailFormat)}}}}}";

    public static string? GetEmailFormat(IDictionary<string, string>? Values)
        => Values?.TryGetValue(EmailFormatKey);

    /// <summary>
    /// Three states: "yes" gives true, "no" gives false, and a missing key or any other text gives
    /// null.
    /// </summary>
    public static bool? GetIsOptional(IDictionary<string, string>? Values)
    {
        bool? isOptional = default;
        {
            var Value = Values?.TryGetValue(IsOptionalKey);
            if (Value is not null)
            {
                if (Value.AsText().Equals("yes"))
                {
                    isOptional = true;
                }
                else if (Value.AsText().Equals("no"))
                {
                    isOptional = false;
                }
            }
        }

        return isOptional;
    }

    /// <summary>
    /// Renaming is allowed unless the value is "no"; a missing dictionary, a missing key or any
    /// other text leaves it true.
    /// </summary>
    public static bool CanRename(IDictionary<string, string>? Values)
    {
        var canRename = true;
        {
            var Value = Values?.TryGetValue(CanRenameKey);
            if (Value is not null)
            {
                if (Value.AsText().Equals("no"))
                {
                    canRename = false;
                }
            }
        }

        return canRename;
    }
}
