namespace UniversalMigrator.Connectivity.CloudLex;

using System;
using System.Collections.Immutable;
using System.Text.Json.Serialization;

/// <inheritdoc />
public record MatterEditJsonInfo : MatterRefJson
{
    /// <summary>
    /// Property names here are the JSON keys, since System.Text.Json matches them as written unless
    /// a naming policy or attribute says otherwise. Renaming any property, even to fix the
    /// underscores, changes the key it reads and writes. Add a JsonPropertyName attribute with the
    /// current name if you rename one.
    /// </summary>
    public string? Appellate_Case_Number { get; init; } = default!;

    /// <summary>
    /// The initializer leaves the value null, so a key absent from the payload reads as null. Null
    /// here is distinct from an empty string sent by the service, and both survive a round trip
    /// unchanged.
    /// </summary>
    public string? Accounting_Number { get; init; } = default!;

    /// <summary>
    /// Treated as free text. No length or format rule is enforced on this record.
    /// </summary>
    public string? Accident_Location { get; init; } = default!;

    /// <summary>
    /// Gets or initializes the clof timestamp.
    /// </summary>
    /// <value>
    /// Timestamp of the clof.
    /// </value>
    [JsonConverter(typeof(DateTimeOffsetUnixTimeSecondsJsonConverter))]
    public DateTimeOffset? C_Opened_Date { get; init; } = default!;

    /// <inheritdoc />
    public string? Campaign { get; init; } = default!;

    /// <inheritdoc />
    public long? Category_Id { get; init; } = default!;

    /// <summary>
    /// Gets or initializes the closed timestamp.
    /// </summary>
    /// <value>
    /// Timestamp of the closed.
    /// </value>
    [JsonConverter(typeof(DateTimeOffsetUnixTimeSecondsJsonConverter))]
    public DateTimeOffset? Closed_Date { get; init; } = default!;

    /// <summary>
    /// Gets or initializes the closure timestamp.
    /// </summary>
    /// <value>
    /// Timestamp of the closure.
    /// </value>
    [JsonConverter(typeof(DateTimeOffsetUnixTimeSecondsJsonConverter))]
    public DateTimeOffset? Closure_Date { get; init; } = default!;

    /// <summary>
    /// Record equality compares this nested object through its own Equals. Whether two matters with
    /// equal court contents compare equal therefore depends on that type, not on this record.
    /// Reference arrays such as Referred_By_Data go through the ImmutableArray equality, which
    /// compares the underlying array instance, not the items. Two copies deserialized separately
    /// therefore differ even when their referral lists match.
    /// </summary>
    public MatterEditJsonInfoCourt? Court { get; init; } = default!;

    /// <inheritdoc />
    public long? Court_Contact_Id { get; init; } = default!;

    /// <inheritdoc />
    public long? Created_By { get; init; } = default!;

    /// <inheritdoc cref="IMatterEditJsonInfo.Date_Of_Incidence" />
    [JsonConverter(typeof(DateTimeOffsetUnixTimeSecondsJsonConverter))]
    public DateTimeOffset? Date_Of_Incidence { get; init; } = default!;

    /// <inheritdoc />
    public string? File_Number { get; init; } = default!;

    /// <inheritdoc cref="IMatterEditJsonInfo.First_Contacted_Date" />
    [JsonConverter(typeof(DateTimeOffsetUnixTimeSecondsJsonConverter))]
    public DateTimeOffset? First_Contacted_Date { get; init; } = default!;

    /// <inheritdoc />
    public string? Incident_Report_Number { get; init; } = default!;

    /// <inheritdoc />
    public string? Index_Number { get; init; } = default!;

    /// <summary>
    /// Gets or initializes the intake timestamp.
    /// </summary>
    /// <value>
    /// Timestamp of the intake.
    /// </value>
    [JsonConverter(typeof(DateTimeOffsetUnixTimeSecondsJsonConverter))]
    public DateTimeOffset? Intake_Date { get; init; } = default!;

    /// <summary>
    /// Gets or initializes the Boolean as numeric value indicating whether the stored row has been marked as logically deleted (a non-zero value), or has not been marked as logically deleted (the value zero, `0`, or <b>null</b>).
    /// </summary>
    /// <value>
    /// Boolean as numeric value indicating whether the stored row has been marked as logically deleted (a non-zero value), or has not been marked as logically deleted (the value zero, `0`, or <b>null</b>).
    /// </value>
    public long? Is_Deleted { get; init; } = default!;

    /// <inheritdoc cref="IMatterEditJsonInfo.Judge" />
    public ContactRefJson? Judge { get; init; } = default!;

    /// <inheritdoc />
    public long? Law_Type_Id { get; init; } = default!;

    /// <inheritdoc />
    [JsonConverter(typeof(DateTimeOffsetUnixTimeSecondsJsonConverter))]
    public DateTimeOffset? Matter_Created_Date { get; init; } = default!;

    /// <summary>
    /// As with the other strings, a missing name stays null, not empty. Callers that need a display
    /// value must handle null themselves.
    /// </summary>
    public string? Matter_Name { get; init; } = default!;

    /// <summary>
    /// The summary may be long free text. It takes part in the value comparison like every other
    /// property, so any whitespace difference makes two copies unequal.
    /// </summary>
    public string? Matter_Summary { get; init; } = default!;

    /// <summary>
    /// Gets or initializes the migrated timestamp.
    /// </summary>
    /// <value>
    /// Timestamp of the migrated.
    /// </value>
    [JsonConverter(typeof(DateTimeOffsetUnixTimeSecondsJsonConverter))]
    public DateTimeOffset? Migrated_Date { get; init; } = default!;

    /// <summary>
    /// Gets or initializes the modified timestamp.
    /// </summary>
    /// <value>
    /// Timestamp of the modified.
    /// </value>
    [JsonConverter(typeof(DateTimeOffsetUnixTimeSecondsJsonConverter))]
    public DateTimeOffset? Modified_Date { get; init; } = default!;

    /// <inheritdoc />
    public long? Modified_By { get; init; } = default!;

    /// <inheritdoc cref="IMatterEditJsonInfo.Negligence_Description" />
    public string? Negligence_Description { get; init; } = default!;

    /// <inheritdoc cref="IMatterEditJsonInfo.Referred_By_Data" />
    public ImmutableArray<MatterEditJsonReferralInfo>? Referred_By_Data { get; init; } = default!;

    /// <inheritdoc cref="IMatterEditJsonInfo.Referred_To_Data" />
    public ImmutableArray<MatterEditJsonReferralInfo>? Referred_To_Data { get; init; } = default!;

    /// <inheritdoc />
    [JsonConverter(typeof(DateTimeOffsetUnixTimeSecondsJsonConverter))]
    public DateTimeOffset? Retained_Date { get; init; } = default!;

    /// <inheritdoc />
    [JsonConverter(typeof(DateTimeOffsetUnixTimeSecondsJsonConverter))]
    public DateTimeOffset? Retainer_Date { get; init; } = default!;

    /// <inheritdoc />
    [JsonConverter(typeof(DateTimeOffsetUnixTimeSecondsJsonConverter))]
    public DateTimeOffset? Settled_Date { get; init; } = default!;

    /// <inheritdoc />
    public decimal? Settlement_Amount { get; init; } = default!;

    /// <inheritdoc />
    public string? Source { get; init; } = default!;

    /// <inheritdoc />
    public string? Status { get; init; } = default!;

    /// <inheritdoc />
    public long? Status_Id { get; init; } = default!;

    /// <inheritdoc />
    public long? Sub_Status_Id { get; init; } = default!;

    /// <inheritdoc />
    public long? Type_Id { get; init; } = default!;

    /// <inheritdoc />
    public long? Sub_Type_Id { get; init; } = default!;

    /// <inheritdoc cref="IMatterEditJsonInfo.Plaintiff" />
    public ContactRefJson? Plaintiff { get; init; } = default!;
}
