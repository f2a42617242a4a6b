/*
 * Caches and lookups built over the legacy database: settings, tab and table definitions, time
 * zones and users. Settings are re-indexed by section and name, and the invoice image folder
 * setting is read from that index. Table definitions are re-indexed by their database table name.
 * The time zone cache picks the most frequent zone and resolves it through TimeZoneConverter.
 * TimeZoneConverter maps system zone names plus a fixed set of aliases to TimeZoneInfo instances.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.DynamicTables;
using UniversalMigrator.Extract.ProLaw.Legacy;

namespace UniversalMigrator.Extract.ProLaw.Legacy;

internal class SettingCache : LegacyDatabaseDictionary<LegacyDatabase, string, Setting>
{ }

internal class SettingCache_BySectionName : AsyncLookup<string, Setting, Setting>.FromQuery<SettingCache>
{
    protected override string GetId(Setting Input)
        => new List<string> { Input.Section, Input.Name }.JoinDot();

    /// <summary>
    /// Keys match regardless of case, so a section or name written in any casing is found.
    /// </summary>
    protected override IEqualityComparer<string> GetIdsComparer() => StringComparer.InvariantCultureIgnoreCase;
}

internal class InvoiceImageFolderSettingCache : AsyncValue<Setting>
{
    public required SettingCache_BySectionName Settings { protected get; init; }

    /// <summary>
    /// The key pairs an empty section with the Invoice_Image_Folder name, and the first setting
    /// under that key is taken.
    /// </summary>
    protected override async Task<Setting> GetValueAsync() => Settings.ByIds[new List<string> { string.Empty, "Invoice_Image_Folder" }.JoinDot()].FirstOrDefault();
}

internal class TabDefinitionCache : LegacyDatabaseDictionary<LegacyDatabase, string, TabDefinition>
{
    /// <summary>
    /// Ids compare case-insensitively.
    /// </summary>
    protected override IEqualityComparer<string> GetIdsComparer() => StringComparer.InvariantCultureIgnoreCase;
}

internal class TableDefinitionCache : LegacyDatabaseDictionary<LegacyDatabase, string, TableDefinition>
{
    protected override IEqualityComparer<string> GetIdsComparer() => StringComparer.InvariantCultureIgnoreCase;
}

internal class TableDefinitionCache_ByDbTableName : AsyncLookup<string, TableDefinition, TableDefinition>.FromQuery<TableDefinitionCache>
{
    /// <summary>
    /// Keying by DbTableName lets several definitions share one key, and the lookup groups them.
    /// </summary>
    protected override string GetId(TableDefinition Input) => Input.DbTableName;

    protected override IEqualityComparer<string> GetIdsComparer() => StringComparer.InvariantCultureIgnoreCase;
}

internal class TimeZoneCache : LegacyDatabaseDictionary<LegacyDatabase, string, TimeZoneFrequency>
{
    /// <summary>
    /// Values is read only after the base initialisation has finished.
    /// </summary>
    protected override async Task InitializeAsync()
    {
        await base.InitializeAsync();

        // The highest Frequency wins. On a tie, the stable OrderByDescending keeps whichever came
        // first in Values.
        var MostPopularTimeZone = Values.OrderByDescending(X => X.Frequency).FirstOrDefault();

        // An empty cache leaves MostPopular null. It also stays null when the winning id has no
        // mapping in TimeZoneConverter.
        if (MostPopularTimeZone != null)
            MostPopular = MostPopularTimeZone.ToTimeZoneInfo();
    }

    /// <summary>
    /// Null until InitializeAsync has run, or when no zone could be resolved.
    /// </summary>
    public TimeZoneInfo? MostPopular { get; private set; }
}

internal static class TimeZoneConverter
{
    // http://unicode.org/repos/cldr-tmp/trunk/diff/supplemental/zone_tzid.html
    // https://web.archive.org/web/20150920155939/http://unicode.org/repos/cldr/trunk/common/supplemental/windowsZones.xml

    private static ImmutableDictionary<string, TimeZoneInfo> TimeZoneMappingsCreate()
    {
        var SystemTimeZones = TimeZones.SystemTimeZones;

        // Each pair maps a name as it appears in the data to a target zone name. The target must
        // already be a key from SystemTimeZones.
        var Aliases = new[]
        {
            ("AST", "America/Anchorage"),
            ("CDT", "America/Chicago"),
            ("CST", "America/Chicago"),
            ("DST", "America/Chicago"),
            ("Easter Island Standard Time", "Pacific/Easter"),
            ("EDT", "America/New_York"),
            ("EST", "America/New_York"),
            ("GMT", "Etc/GMT"),
            ("GMT (Bogota)", "America/Bogota"),
            ("Greenwich Mean Time", "Etc/GMT"),
            ("GST", "Etc/GMT+1"),
            ("Johannesburg", "Africa/Johannesburg"),
            ("Lightbox Standard Time", "UTC"),
            ("MDT", "America/Denver"),
            ("MEDT", "America/Denver"),
            ("MET", "America/Denver"),
            ("MST", "America/Denver"),
            ("NDT", "America/Denver"),
            ("NETT", "UTC"),
            ("New Zealand Standard Time", "Pacific/Auckland"),
            ("PDT", "America/Los_Angeles"),
            ("PH Standard Time", "Asia/Manila"),
            ("Pandawa Standard Time", "UTC"),
            ("PIT", "Asia/Karachi"),
            ("PKT", "Asia/Karachi"),
            ("PST", "America/Los_Angeles"),
            ("PT", "Asia/Manila"),
            ("Roman Standard Time", "Europe/Berlin"),
            ("SCST", "Asia/Colombo"),
            ("Slovakia Standard Time", "Europe/Berlin"),
            ("South Africa Standard Time", "Africa/Johannesburg"),
            ("SST", "Pacific/Guadalcanal"),
            ("Syria Standard Time", "Asia/Beirut"),
            ("Thailand Standard Time", "Asia/Bangkok"),
            ("UTC", "UTC"),
            ("Vietnam Standard Time", "Asia/Bangkok"),
            ("W. Europe Standard Time", "Europe/Berlin")
        };

        var ByName = ImmutableDictionary.Create<string, TimeZoneInfo>(StringComparer.InvariantCultureIgnoreCase);

        // ImmutableDictionary.AddRange throws if two keys collide under the case-insensitive
        // comparer with different values.
        ByName = ByName.AddRange(SystemTimeZones);

        foreach (var TimeZone in Aliases)
        {
            var (Alias, TimeZoneName) = TimeZone;

            // An alias whose target is absent is skipped silently. SetItem overwrites any existing
            // entry, so "EST" takes whatever zone "America/New_York" resolved to.
            if (ByName.TryGetValue(TimeZoneName, out var TimeZoneInfo))
                ByName = ByName.SetItem(Alias, TimeZoneInfo);
        }

        return ByName;
    }

    /// <summary>
    /// Any name not in ByName gives null.
    /// </summary>
    public static TimeZoneInfo? Convert(string? Name) => ByName.TryGetValue(Name, null);

    public static TimeZoneInfo? ToTimeZoneInfo(this TimeZoneFrequency? This) => Convert(This?.Id);

    /// <summary>
    /// Built once when the class is initialised and shared by all callers.
    /// </summary>
    public static ImmutableDictionary<string, TimeZoneInfo> ByName { get; } = TimeZoneMappingsCreate();
}

internal class UserCache : LegacyDatabaseDictionary<LegacyDatabase, string, User>
{ }
