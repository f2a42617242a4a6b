using System;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO.Compression;
using System.Net.Http;
using System.Numerics;
using System.Reflection;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

[assembly: AssemblyVersion(InternalAssemblyInfo.AssemblyVersionString)]

internal static class InternalAssemblyInfo
{
    public static DateTimeOffset AssemblyBuildDate { get; } = DateTimeOffset.Parse(AssemblyBuildDateString, DateTimeFormatInfo.InvariantInfo);
    public static Version AssemblyVersion { get; } = new Version(AssemblyVersionString);

    public const string AssemblyBuildDateString = "11/20/2026 16:10:07 -06:00";
    public const string AssemblyVersionString = "26.11.20.1610";
}
