/*
 * Declares the target-side engine options, a target database connection and a requested time zone,
 * and turns a requested zone name into a TimeZoneInfo. The resolver returns UTC unless the request
 * is enabled and holds a non-blank name, which it then looks up in the system time zone table.
 * Target_TimeZones builds requests from a TimeZoneInfo or a raw name.
 */
using System.Data.Common;
using CsvHelper;
using CsvHelper.Configuration;
using JetBrains.Annotations;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.Extensions.Logging;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Data.Firebird;
using UniversalMigrator.Data.ValueConverters;
using UniversalMigrator.Extractor;

namespace UniversalMigrator.Engine;

public abstract record TargetMigrationEngineOptionsBase : ExtractorEngineOptionsBase
{
	public LegacyDatabaseConnection Target_Database { get; set; }

	// Target specific variables
	public Target_TimeZone Target_TimeZone { get; set; }
}

public abstract record RequestedTimeZone : Include_Value<string>
{
}

public abstract class ResolvedTimeZone : AsyncValue<TimeZoneInfo>
{
}

public abstract class ResolvedTimeZone<TOption> : ResolvedTimeZone where TOption : RequestedTimeZone
{
	public required TOption Request { protected get; init; }

	/// <summary>
	/// This is the result when there is no usable request, for example a disabled request or a
	/// blank name.
	/// </summary>
	protected override TimeZoneInfo GetDefaultValue() =>
		TimeZoneInfo.Utc;

	protected override async Task<TimeZoneInfo> GetValueAsync()
	{
		var result = GetDefaultValue();

		if (Request.IsEnabled() && Request.Value.IsNotBlank())
		{
			// No fallback applies here: the raw name goes to the table unchanged.
			result = TimeZones.SystemTimeZones[Request.Value];
		}

		return result;
	}
}

public class Target_TimeZone_Resolved : ResolvedTimeZone<Target_TimeZone>;

public record Target_TimeZone : RequestedTimeZone;

public static class Target_TimeZones
{
	/// <summary>
	/// Stores the zone's Id, so resolving later looks the zone up by that Id.
	/// </summary>
	public static Target_TimeZone FromTimeZone(TimeZoneInfo Value) =>
		new Target_TimeZone()
		{
			Value = Value.Id
		};

	/// <summary>
	/// The name is not checked here; it is only looked up when resolved.
	/// </summary>
	public static Target_TimeZone FromTimeZone(string Name) =>
		new Target_TimeZone()
		{
			Value = Name,
		};
}
