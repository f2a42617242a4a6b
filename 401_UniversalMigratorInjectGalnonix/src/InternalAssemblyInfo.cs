#pragma warning disable // Disable all warnings

using System;
using System.Globalization;
using System.Reflection;

using Framework;
using Framework.Settings;

/// <summary>The assembly information.</summary>
/// <remarks>
///   You should <b>NOT</b> be referencing this class directly within your Task or Migration Engine. Instead, you should
///   be using
///   the <see cref="AssemblyInfoExtension">GetAssemblyInfo()</see> extension method on any object within your Task or
/// Migration Engine.
/// </remarks>
static class InternalAssemblyInfo
{
    public const String AssemblyBuildDateString = "11/20/2026 16:10:07 -06:00";
    public const String AssemblyVersionString = "26.11.20.1610";

    /// <summary>The build date of this assembly</summary>
    public static DateTimeOffset AssemblyBuildDate { get; } = DateTimeOffset.Parse(AssemblyBuildDateString, DateTimeFormatInfo.InvariantInfo);

    /// <summary>The version number of this assembly.</summary>
    public static Version AssemblyVersion { get; } = new Version(AssemblyVersionString);
}
