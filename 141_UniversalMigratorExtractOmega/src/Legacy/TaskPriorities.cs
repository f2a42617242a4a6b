/*
 * Maps a priority label such as "Urgent" to a TaskPriorityOptions value, ignoring letter case.
 */
namespace UniversalMigrator.Extract.Omega.Legacy;

internal static class TaskPriorities
{
    public static TaskPriorityOptions Parse(string? Input)
    {
        TaskPriorityOptions Result;

        // Upper-casing with the invariant culture makes the match case-insensitive. For example,
        // "HotPotato" becomes "HOTPOTATO" and maps to HotPotato. A null Input stays null.
        var Normalised = Input?.ToUpperInvariant();

        switch (Normalised)
        {
            case "NA": Result = TaskPriorityOptions.NA; break;

            case "LOW": Result = TaskPriorityOptions.Low; break;
            case "NORMAL": Result = TaskPriorityOptions.Normal; break;
            case "HIGH": Result = TaskPriorityOptions.High; break;
            case "URGENT": Result = TaskPriorityOptions.Urgent; break;
            case "HOTPOTATO": Result = TaskPriorityOptions.HotPotato; break;
            case "SCUTWORK": Result = TaskPriorityOptions.ScutWork; break;

            // Null, empty and unlisted labels, including spaced forms such as "Hot Potato", all
            // fall back to Unknown.
            default: Result = TaskPriorityOptions.Unknown; break;
        }

        return Result;
    }
}
