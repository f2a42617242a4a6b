using JetBrains.Annotations;

using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LinkedIn;

// Der Datentyp den LinkedIn für die Übergabe eines Datums verwendet ist nicht dokumentiert und wurde einfach auf
// { "day": "", "month": "", "year": "" } geraten.
public record DateJson : DynamicJson
{
    // Zur vereinfachten Weiterverarbeitung werden ganze Zahlen gerne als Strings serialisiert. Leider gibt es aber
    // Ausnahmen z.B. gibt es im JSON von LinkedIn für das Datum diese lieber als Zahlen serialisieren.
    [JsonPropertyName("year")]
    public long? Year { get; init; }
    /// <summary>
    /// Nullable because the response may leave out any of year, month or day.
    /// </summary>
    [JsonPropertyName("month")]
    public long? Month { get; init; }
    [JsonPropertyName("day")]
    public long? Day { get; init; }

    /// <summary>
    /// Null parts interpolate to empty strings and are dropped, so Year 2020, Month 5 and no Day
    /// show as "2020-5" rather than with a trailing dash.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(new[] { $"{Year}", $"{Month}", $"{Day}" }.WhereIsNotBlank().JoinDash());
}
