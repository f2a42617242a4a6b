using System.Linq;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.InsZoom.Legacy;

/// <summary>
/// One distinct marital-status code taken from the intake table. The code fills the Id,
/// ReferenceCode and preset fields alike.
/// </summary>
internal record MaritalStatusPreset : LegacyRecord<string>
{
    public required string ReferenceCode { get; init; }
    public required string Custom_MaritalStatusPreset { get; init; }
    /// <summary>
    /// The equality contract keeps presets from equalling other LegacyRecord&lt;string&gt; types
    /// that hold the same values.
    /// </summary>
    protected override Type EqualityContract => typeof(MaritalStatusPreset);

    /// <summary>
    /// Adds both code fields to the debugger display after the base data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add([ReferenceCode, Custom_MaritalStatusPreset]);

    /// <summary>
    /// Parses the current row of the specified <paramref name="Context"/> and returns a <see cref="MaritalStatusPreset"/> object.
    /// </summary>
    /// <param name="Context">
    /// The <see cref="DataReaderParserContext"/> containing the data reader and field mappings used for parsing.
    /// </param>
    /// <returns>
    /// A <see cref="MaritalStatusPreset"/> instance populated with values from the data reader.
    /// </returns>
    private static MaritalStatusPreset Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseString(intake.marital_status_id),
        ReferenceCode = Context.TryParseString(intake.marital_status_id),
        Custom_MaritalStatusPreset = Context.TryParseString(intake.marital_status_id)
    };

    /// <summary>
    /// Asynchronously retrieves a distinct list of <see cref="MaritalStatusPreset"/> records from the legacy data source.
    /// </summary>
    /// <param name="ConnectionString">The connection string for the legacy database.</param>
    /// <param name="ConnectionType">The type of database connection to use.</param>
    /// <param name="Token">A cancellation token to observe while waiting for the task to complete.</param>
    /// <returns>An <see cref="IAsyncEnumerable{T}"/> of distinct <see cref="MaritalStatusPreset"/> objects.</returns>
    public static IAsyncEnumerable<MaritalStatusPreset> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
        LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, $"""
            {selectDistinctIntake} 
            GROUP BY {intake.marital_status_id} 
            ORDER BY {intake.marital_status_id} 
            """, Token)
        .Distinct();

    #region string ToString()

    public override string ToString()
    {
        StringBuilder Result = new();
        Result.Append($"{nameof(MaritalStatusPreset)}");
        Result.Append('{');
        if (PrintMembers(Result))
            Result.Append(' ');
        Result.Append('}');
        return Result.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append($"{nameof(ReferenceCode)} = ");
        builder.Append($"{ReferenceCode}");
        builder.Append($", {nameof(Custom_MaritalStatusPreset)} = ");
        builder.Append($"{Custom_MaritalStatusPreset}");
        return true;
    }
    #endregion
    #region override int GetHashCode()

    /// <summary>
    /// Uses the same multiplier chain as the base hash, so records equal under Equals hash alike,
    /// which the Distinct call in ListAsync depends on.
    /// </summary>
    public override int GetHashCode() =>
        (base.GetHashCode() * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(ReferenceCode)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Custom_MaritalStatusPreset);

    #endregion
    #region bool Equals(MaritalStatusPreset? other)

    /// <summary>
    /// This value equality is what Distinct uses, so two presets are collapsed only when Id and
    /// both code fields all match.
    /// </summary>
    public virtual bool Equals(MaritalStatusPreset? other) => ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<string?>.Default.Equals(ReferenceCode, other.ReferenceCode) && EqualityComparer<string?>.Default.Equals(Custom_MaritalStatusPreset, other.Custom_MaritalStatusPreset));
}
#endregion
