using System.Diagnostics.CodeAnalysis;
using System.Text;
using JetBrains.Annotations;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static System.Data.IDataReaderParserContextExtensionsSafe;
using static UniversalMigrator.Storage.Legacy.Columns.MatterCustomFieldTextValue;
using Column = UniversalMigrator.Storage.Legacy.Columns.MatterCustomFieldTextValue;

namespace UniversalMigrator.Extract.TorviLia.Legacy;

/// <summary>
/// Matter custom field text values modelled after the legacy 'tblCustomFieldCombo'.
/// </summary>
internal record MatterCustomFieldTextValue : LegacyRecord<(string, long?, long?)>
{
    /// <summary>
    /// The string encoded value (e.g. L001) which represents the rest of the identifier.
    /// </summary>
    public required string StringCode { [UsedImplicitly] get; init; }

    /// <summary>
    /// Matching key referenced in [MatterCustomFieldValues.Value].
    /// </summary>
    public required long? ValueKey { [UsedImplicitly] get; init; }

    /// <summary>
    /// Entered by the user in the order they are written into the custom field combo.
    /// </summary>
    public required long DisplayOrder { [UsedImplicitly] get; init; }

    #region Attributes
    /// <summary>
    /// The name of the value which the user typed into the custom field combo.
    /// </summary>
    public required string Value
    {
        [UsedImplicitly]
        get;
        init;
    }
    #endregion

    #region IDebuggerDisplay Implementation
    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(Value);
    #endregion

    #region LegacyRecord Implementation
    #region Parser
    /// <summary>
    /// Builds one record from the current reader row. The Id tuple is (StringCode, ValueKey,
    /// DisplayOrder), so two rows with the same code and key but different display orders stay
    /// distinct records.
    /// </summary>
    private static MatterCustomFieldTextValue Parser(DataReaderParserContext Context)
    {
        // Parsed first because it feeds both the Id tuple and the StringCode property. Only Value
        // passes true as the third argument, so StringCode, which joins the key, is read
        // differently from the free text.
        var stringCode = TryParseString(Context, Column.StringCode, false);
        // ValueKey can be null, and a null key still takes part in the Id and in equality as null.
        var valueKey = TryParseLong(Context, Column.ValueKey);
        var displayOrder = TryParseLong(Context, Column.DisplayOrder);
        return new()
        {
            Id = (stringCode, valueKey, displayOrder), StringCode = stringCode, ValueKey = valueKey,
            DisplayOrder = displayOrder, Value = TryParseString(Context, Column.Value, true)
        };
    }

    /// <summary>
    /// Gets <see cref="MatterCustomFieldTextValue"/> items from a "tblCustomFieldCombo" table.
    /// </summary>
    /// <param name="ConnectionString">Connection string for the database to construct/read from.</param>
    /// <param name="ConnectionType">Connection type for the database to construct/read from.</param>
    /// <param name="Schema">Schema within the database to construct/read from.</param>
    /// <param name="Token">Cancellation token from which the creation is aware of.</param>
    /// <returns>An async enumerable of <see cref="MatterCustomFieldTextValue"/> items.</returns>
    public static IAsyncEnumerable<MatterCustomFieldTextValue> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        string Schema,
        CancellationToken Token = default)
    {
        // The table name is the column class's TableName, then the caller's Schema, then
        // RecordType, joined with no separator. An empty Schema just drops out of the middle.
        var tableName = TableName + Schema + RecordType;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, tableName, Token);
    }
    #endregion Parser

    #region IEquatable
    /// <inheritdoc />
    public override string ToString()
    {
        // Follows the layout of a compiler-made record ToString, "MatterCustomFieldTextValue { ...
        // }", so text output keeps the usual record shape.
        StringBuilder builder = new();
        builder.Append("MatterCustomFieldTextValue");
        builder.Append(" { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');
        return builder.ToString();
    }

    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        // The ", " goes in only when the base printed members, so there is never a leading comma
        // after the opening brace.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append("StringCode = ");
        builder.Append(StringCode);
        builder.Append(", ValueKey = ");
        // A null ValueKey prints as empty text, because ToString on an empty long? returns an
        // empty string.
        builder.Append(ValueKey.ToString());
        builder.Append(", DisplayOrder = ");
        builder.Append(DisplayOrder.ToString());
        builder.Append(", Value = ");
        builder.Append(Value);
        return true;
    }

    /// <inheritdoc />
    public override int GetHashCode() => (((base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(StringCode)) * -1521134295 +
        EqualityComparer<long?>.Default.GetHashCode(ValueKey)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(DisplayOrder)) * -1521134295 +
        EqualityComparer<string>.Default.GetHashCode(Value);

    /// <inheritdoc />
    public virtual bool Equals(MatterCustomFieldTextValue? other) => ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<string>.Default.Equals(StringCode, other.StringCode) &&
        EqualityComparer<long?>.Default.Equals(ValueKey, other.ValueKey) && EqualityComparer<long>.Default.Equals(DisplayOrder, other.DisplayOrder) &&
        EqualityComparer<string>.Default.Equals(Value, other.Value));

    /// <summary>
    /// The copy constructor sets every required member. This lets with-expressions clone the record
    /// without an object initialiser, so any new property must be copied here too.
    /// </summary>
    [SetsRequiredMembers]
    protected MatterCustomFieldTextValue(MatterCustomFieldTextValue original) : base(original)
    {
        StringCode = original.StringCode;
        ValueKey = original.ValueKey;
        DisplayOrder = original.DisplayOrder;
        Value = original.Value;
    }

    /// <inheritdoc />
    [SuppressMessage("Style", "IDE0290: Use primary constructor", Justification = "May cause issues with constructor generation.")]
    public MatterCustomFieldTextValue() { }
    #endregion IEquatable
    #endregion LegacyRecord Implementation
}
