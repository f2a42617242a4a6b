/*
 * Collects the assembly's namespace imports with the unused-using warning suppressed, declares an
 * empty namespace, and exposes build metadata through InternalAssemblyInfo.
 */
#pragma warning disable IDE0005
using System;
using System.Collections.Immutable;
using System.Dynamic;
using System.Globalization;
using System.Linq.Expressions;
using System.Net.Http;
using System.Runtime;
using EnumsNET;
using Framework;
using Framework.Connectivity;
using Framework.Text.Json;
using Framework.Threading;
using MailChimp.Net;
using MailChimp.Net.Models;
using OAuthProxy;
using UniversalMigrator.Common.MailChimp;
using UniversalMigrator.Common.MailChimp.Agents;
using UniversalMigrator.Connectivity.MailChimp;
#pragma warning restore IDE0005
namespace UniversalMigrator.Common.MailChimp
{
}
internal static class InternalAssemblyInfo
{
    /// <summary>
    /// Parsed with invariant format info, so the result does not depend on the machine's culture.
    /// This value and AssemblyBuildDateString must be kept identical.
    /// </summary>
    public static DateTimeOffset AssemblyBuildDate { get; } = DateTimeOffset.Parse("11/20/2026 16:10:07 -06:00", DateTimeFormatInfo.InvariantInfo);
    /// <summary>
    /// Built from the const declared below. A const is fixed at compile time, so declaration order
    /// does not affect this initializer.
    /// </summary>
    public static Version AssemblyVersion { get; } = new(AssemblyVersionString);
    public const string AssemblyBuildDateString = "11/20/2026 16:10:07 -06:00";
    public const string AssemblyVersionString = "26.11.20.1610";
}
