/*
 * Holds the option values a migration run reads, as settable properties on the partial view model
 * class: on/off switches, time zone choices, an optional date window, counts, and lists of ids,
 * column indexes, offsets and record type conversions. Nothing here validates or relates values to
 * each other, so each property keeps its initializer value until something assigns it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Immutable;
using PostSharp.Patterns.Model;
using System.Collections.ObjectModel;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Data;
using UniversalMigrator.TypeMappers;

namespace UniversalMigrator.Wpf;

public partial class MigrationDataModel
{
    /// <summary>
    /// None of these switches has an initializer, so each starts as false.
    /// </summary>
    public bool ValidateInput { get; set; }
    public bool SkipEmptyRecords { get; set; }
    public bool KeepOriginalIds { get; set; }
    public bool MergeDuplicates { get; set; }
    public bool ArchiveSource { get; set; }
    public bool LogChanges { get; set; }
    public bool ShowPreview { get; set; }
    public bool AutoMapFields { get; set; }
    public bool StrictTypeChecks { get; set; }
    public bool IncludeHiddenItems2 { get; set; }
    public bool OverwriteExisting { get; set; }
    public bool TrimWhitespace { get; set; }
    public bool UseUtcTimestamps { get; set; }
    public bool RetryOnError { get; set; }
    public bool CompressOutput2 { get; set; }
    public bool NormalizeDates { get; set; }

    // Supported options for timezone offset can be found at https://learn.microsoft.com/en-us/dotnet/api/system.timezoneinfo.getsystemtimezones?f1url=%3FappId%3DDev16IDEF1%26l%3DEN-US%26k%3Dk(System.TimeZoneInfo.GetSystemTimeZones)%3Bk(DevLang-csharp)%26rd%3Dtrue&view=net-7.0#examples
    public ObservableCollection<TimeZoneInfo> TimeZones2 { get; set; } = new ObservableCollection<TimeZoneInfo>(TimeZoneInfo.GetSystemTimeZones());
    /// <summary>
    /// Both zones start at UTC, so until one is changed source and target times sit in the same
    /// zone.
    /// </summary>
    public TimeZoneInfo SourceTimeZone { get; set; } = TimeZoneInfo.Utc;
    public TimeZoneInfo TargetTimeZone { get; set; } = TimeZoneInfo.Utc;
    /// <summary>
    /// A null bound leaves that side of the date window open; nothing here checks that StartDate
    /// precedes EndDate.
    /// </summary>
    public DateTime? StartDate { get; set; } = null;
    public DateTime? EndDate { get; set; } = null;
    /// <summary>
    /// Both counts copy ConfigurationService.BatchSize once, when the model is constructed; later
    /// changes to that setting do not reach an existing instance.
    /// </summary>
    public int RetryCount { get; set; } = ConfigurationService.BatchSize;
    public int BatchSize { get; set; } = ConfigurationService.BatchSize;

    /// <summary>
    /// Being immutable, this list is changed by assigning a whole new list through the setter, not
    /// by editing it in place.
    /// </summary>
    public ImmutableList<int> SkippedRecordIds { get; set; } = ImmutableList.Create<int>(0, 10, 30, 60, 90, 120);

    public TimeSpan TimeOffset { get; set; } = TimeSpan.FromSeconds(30);
    /// <summary>
    /// Six offsets from 0 to 120 seconds; TimeOffset above is a separate single 30 second value.
    /// </summary>
    public ImmutableList<TimeSpan> ScheduleOffsets { get; set; } = ImmutableList.Create<TimeSpan>(TimeSpan.FromSeconds(0), TimeSpan.FromSeconds(10), TimeSpan.FromSeconds(30), TimeSpan.FromSeconds(60), TimeSpan.FromSeconds(90), TimeSpan.FromSeconds(120));
    public ImmutableList<int> ColumnIndexes { get; set; } = ImmutableList.Create<int>(0, 10, 30, 60, 90, 120);
    public int MaxErrors { get; set; } = 0;
    public ImmutableList<int> IgnoredIds { get; set; } = ImmutableList.Create<int>(0, 10, 30, 60, 90, 120);
    /// <summary>
    /// Starts empty, so no record type conversion exists until a list is assigned.
    /// </summary>
    public ImmutableList<RecordTypeConversion> RecordTypeConversions { get; set; } = ImmutableList<RecordTypeConversion>.Empty;

    /// <summary>
    /// Like the switches above, these four start false.
    /// </summary>
    public bool ReportProgress { get; set; }
    public bool SortRecords { get; set; }
    public bool ResolveLinks { get; set; }
    public bool ConvertCharsets { get; set; }
}
