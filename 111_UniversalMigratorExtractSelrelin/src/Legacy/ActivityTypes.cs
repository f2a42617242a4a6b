/*
 * Maps a one-letter activity type code from ACTIVITY rows to an ActivityType value. A null, empty
 * or any other code yields ActivityType.Unknown.
 */
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Extract.Selrelin.Legacy;

internal static class ActivityTypes
{
    public static ActivityType Parse(string? Input)
    {
        // Upper-casing makes "n" and "N" both give MatterNote; a null input stays null and falls
        // to default.
        switch (Input?.ToUpperInvariant())
        {
            case "N": return ActivityType.MatterNote;
            case "L": return ActivityType.LscOtherService;
            case "T": return ActivityType.TimeActivity;
            case "K": return ActivityType.Tickler;
            case "C": return ActivityType.Appointment;
            case "E": return ActivityType.TimelineTask;
            case "O": return ActivityType.MailLog;
            default: return ActivityType.Unknown;
        }
    }
}
