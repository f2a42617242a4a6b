/*
 * Concrete caches and queries built on the bases above: app settings, trust accounts, and a time
 * zone derived from the app settings. The time-zone cache depends on ConfigurationApiCache and
 * reads its Value, so it resolves nothing if the settings could not be fetched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Framework;
using UniversalMigrator.Connectivity.RocketMatter;

#nullable enable

namespace UniversalMigrator.Common.RocketMatter.Agents;

public class ConfigurationApiCache : ValueApiCache<AppSettingJson>
{
    protected override Task<AppSettingJson?> GetValueAsync()
        => InitializeAsync(
            x => x.AppSetting.GetAsync());
}

public class TrustAccountApiQuery
    : ApiQuery<TrustAccountJson>
{
    protected override IAsyncEnumerable<TrustAccountJson> GetValuesAsync(
        ApiClient ApiClient,
        CancellationToken Token)
        => ApiClient.TrustAccount.ListAsync(null, Token);
}

public class TimeZoneConfigurationApiCache : ValueApiCache<TimeZoneInfo>
{
    public required ConfigurationApiCache Config { protected get; init; }

    /// <summary>
    /// A null or blank FirmTimeZone gives null, and so does a name that matches no system zone.
    /// </summary>
    protected override async Task<TimeZoneInfo?> GetValueAsync()
    {
        TimeZoneInfo? Value = default;

        var Zone = Config.Value?.FirmTimeZone;
        if (Zone != null && Zone.IsNotBlank())
        {
            // First pass: a zone whose standard, daylight or display name equals the setting
            // exactly.
            Value ??= TimeZoneInfo.GetSystemTimeZones()
                .SelectMany(x => new[]
                {
                    x.StandardName,
                    x.DaylightName,
                    x.DisplayName,
                }.WhereIsNotBlank(), (x, y) => new { x, y })
                .Where(x => x.y.AsText().Equals(Zone))
                .Select(x => x.x)
                .FirstOrDefault();

            // Second pass runs only if the exact match failed, and picks the zone with the longest
            // name containing the setting; for "Central", a 40-character display name containing
            // it wins over a 21-character standard name that also contains it.
            Value ??= TimeZoneInfo.GetSystemTimeZones()
                .SelectMany(x => new[]
                {
                    x.StandardName,
                    x.DaylightName,
                    x.DisplayName,
                }.WhereIsNotBlank(), (x, y) => new { x, y })
                .Where(x => x.y.AsText().Contains(Zone))
                .OrderByDescending(x => x.y.Length)
                .Select(x => x.x)
                .FirstOrDefault();
        }

        return Value;
    }
}
