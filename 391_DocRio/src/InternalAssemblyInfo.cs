using System;
using System.Collections.Immutable;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

internal static class InternalAssemblyInfo {
	public const  String           AssemblyBuildDateString = "11/20/2026 16:10:07 -06:00";
	public const  String           AssemblyVersionString   = "26.11.20.1610";
	public static DateTimeOffset   AssemblyBuildDate       { get; } = DateTimeOffset.Parse(a.l.cg(), (IFormatProvider)DateTimeFormatInfo.InvariantInfo);
	public static Version          AssemblyVersion         { get; } = new Version(a.l.ch());
}
