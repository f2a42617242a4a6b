/*
 * Holds the Microsoft Graph conflict-behavior annotation key and its two values, replace and
 * rename, as shared constants.
 */
using System;

namespace UniversalMigrator.Connectivity.Graph;

public static class AdditionalProperties
{
    public static String ConflictBehavior { get; } = "@microsoft.graph.conflictBehavior";
    public static String ConflictBehavior_Replace { get; } = "replace";
    public static String ConflictBehavior_Rename { get; } = "rename";


}
