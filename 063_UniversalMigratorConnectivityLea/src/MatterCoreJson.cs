using System;
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;
using Macross.Json.Extensions;
using UniversalMigrator;
using UniversalMigrator.Json;

namespace UniversalMigrator.Connectivity.Leap;

/// <summary>
/// Represents a JSON object of <c>"MatterCoreObject"</c>.
/// </summary>
public record MatterCoreJson
    : DisplayRecord
{
    /// <summary>
    /// Gets the firm ID, or <see langword="null"/> if not specified.
    /// </summary>
    public string FirmId { get; init; } = "";

    /// <summary>
    /// Gets the Matter record type, or <see langword="null"/> if not specified.
    /// </summary>
    public string Type { get; init; } = "";

    /// <summary>
    /// Gets the Matter type alias, or <see langword="null"/> if not specified.
    /// </summary>
    public string TypeAlias { get; init; } = "";

    public string MatterTypeId { get; init; } = "";

    public string FileNumber { get; init; } = "";

    public string? Credit { get; init; }

    public string? PersonResponsible { get; init; }

    public string? PersonActing { get; init; }

    public string? PersonAssisting { get; init; }

    public string? StaffInitials { get; init; }

    /// <summary>
    /// Gets the title, or <see langword="null"/> if not specified.
    /// </summary>
    public string Title { get; init; } = "";

    /// <summary>
    /// Kept as a plain object, so its JSON content is carried without a fixed shape.
    /// </summary>
    public object? Acl { get; init; }

    /// <summary>
    /// Starts as an empty dictionary rather than null, so it can be enumerated or looked up when
    /// the JSON omits critical dates.
    /// </summary>
    public ImmutableDictionary<string, CriticalDateJson> CriticalDates { get; init; }
        = ImmutableDictionary<string, CriticalDateJson>.Empty;

    public string? ReferrerCardId { get; init; }

    public string? ReferrerPersonId { get; init; }

    public long DeleteCode { get; init; }

    /// <summary>
    /// Starts as a fresh instance so that reading accounting details never meets null when the JSON
    /// leaves the object out.
    /// </summary>
    public AccountingJson Accounting { get; init; } = new AccountingJson();

    /// <summary>
    /// Starts as a fresh instance, for the same reason as the accounting object.
    /// </summary>
    public ArchiveJson Archive { get; init; } = new ArchiveJson();

    public object? MsTeams { get; init; }

    public object? FileLocation { get; init; }

    /// <summary>
    /// Starts as the empty array, not a default ImmutableArray, so enumerating it never throws when
    /// the JSON has no list.
    /// </summary>
    public ImmutableArray<object> DefinableTableList { get; init; }
        = ImmutableArray<object>.Empty;

    /// <summary>
    /// Starts empty for the same reason: a default ImmutableArray throws on enumeration.
    /// </summary>
    public ImmutableArray<string> CardList { get; init; }
        = ImmutableArray<string>.Empty;

    public string State { get; init; } = "";

    public long RecordVersion { get; init; }

    public object? BaseRecurringMatter { get; init; }

    public object? WorkObtained { get; init; }

    public string TitleClient { get; init; } = "";

    public string ClientPrefix { get; init; } = "";

    public string ClientSuffix { get; init; } = "";

    public string OtherPrefix { get; init; } = "";

    public string OtherSuffix { get; init; } = "";

    public string ClientDefault { get; init; } = "";

    public string OtherDefault { get; init; } = "";

    public object? NotificationStatus { get; init; }

    public object? OnlyAllowPersonResponsible { get; init; }

    public object? OnlyAllowPersonActing { get; init; }

    public object? OnlyAllowPersonAssisting { get; init; }

    public object? PercentageComplete { get; init; }

    public object? BillingMethod { get; init; }

    public bool AutoCustomDescription { get; init; }

    public string RecordName { get; init; } = "";

    /// <summary>
    /// Gets the Matter record identifier, or <see langword="null"/> if not specified.
    /// </summary>
    public string Id { get; init; } = "";

    /// <summary>
    /// Starts as an empty dictionary, so lookups need no null check.
    /// </summary>
    public ImmutableDictionary<string, string> Substitution { get; init; }
        = ImmutableDictionary<string, string>.Empty;

    public string MatterCategoryId { get; init; } = string.Empty;

    public string MatterCategoryName { get; init; } = string.Empty;

    /// <summary>
    /// Gets the Matter's status, or <see langword="null"/> if not specified.
    /// </summary>
    public string Status { get; init; } = "";

    public long CostsEstimated { get; init; }

    public bool TitleClientClientAsPrefix { get; init; }

    public bool TitleClientOtherSideAsSuffix { get; init; }

    public bool TitleClientAsPrefix { get; init; }

    public bool TitleOtherSideAsSuffix { get; init; }

    public bool TitleClientUseDefault { get; init; }

    public bool TitleUseDefault { get; init; }

    /// <summary>
    /// Gets the Matter description, or <see langword="null"/> if not specified.
    /// </summary>
    public string Description { get; init; } = "";

    public long DisbursementsEstimate { get; init; }

    public bool CostAgreement { get; init; }

    /// <summary>
    /// Feeds the archived flag in the debug summary; it is separate from the archive object.
    /// </summary>
    public bool Archived { get; init; }

    /// <summary>
    /// Builds the debugger summary on top of the base record's builder, adding the identifier, the
    /// file number with the description, and whether the matter is archived.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
    {
        return base.GetDebuggerDisplayBuilder( Builder )
            .Id.Add( Id )
            .Data.Add( FileNumber, Description )
            .Status.IsArchived( Archived )
            ;
    }
}
