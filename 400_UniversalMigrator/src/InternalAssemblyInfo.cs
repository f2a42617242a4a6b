using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.CompilerServices;

[EditorBrowsable(EditorBrowsableState.Never)]
[DebuggerNonUserCode]
[ExcludeFromCodeCoverage]
[GeneratedCode("sliver", "26.6.1.2337")]
internal static class InternalAssemblyInfo
{
	public const string AssemblyVersionString = "26.11.20.1610";
	public const string AssemblyBuildDateString = "11/20/2026 16:10:07 -06:00";
	[EditorBrowsable(EditorBrowsableState.Never)]
	[DebuggerNonUserCode]
	public static DateTimeOffset AssemblyBuildDate { get; } = DateTimeOffset.Parse("11/20/2026 16:10:07 -06:00", System.Globalization.DateTimeFormatInfo.InvariantInfo);
	[EditorBrowsable(EditorBrowsableState.Never)]
	[DebuggerNonUserCode]
	public static Version AssemblyVersion { get; } = new Version("26.11.20.1610");
}
