/*
 * Exposes build date and version as constant strings, and parses string-table text into a
 * DateTimeOffset and a Version when the class initializes.
 */
using System;
using Resources;

internal static class InternalAssemblyInfo
{
    public const string AssemblyBuildDateString = @"11/20/2026 16:10:07 -06:00";

    public const string AssemblyVersionString = @"26.11.20.1610";

    public static DateTimeOffset AssemblyBuildDate { get; } =
        DateTimeOffset.Parse(StringTable.BuildDateText(), System.Globalization.DateTimeFormatInfo.InvariantInfo);

    public static Version AssemblyVersion { get; } = new(StringTable.VersionText());
}
