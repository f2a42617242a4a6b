using System;
using System.Globalization;

static class InternalAssemblyInfo
{
    public const string AssemblyVersionString = "21.12.13.0863";
    public const string AssemblyBuildDateString = "12/13/2021 14:23:40 -06:00";

    public static Version AssemblyVersion { get; private set; } = new Version(AssemblyVersionString);
    public static DateTimeOffset AssemblyBuildDate { get; private set; } = DateTimeOffset.Parse(AssemblyBuildDateString, DateTimeFormatInfo.InvariantInfo);
}
