using System.Diagnostics.CodeAnalysis;
using System.Text;
using JetBrains.Annotations;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static System.Data.IDataReaderParserContextExtensionsSafe;
using static UniversalMigrator.Storage.Legacy.Columns.MatterCustomFieldValue;
using Column = UniversalMigrator.Storage.Legacy.Columns.MatterCustomFieldValue;

namespace UniversalMigrator.Extract.TorviLia.Legacy;

/// <summary>
/// Matter custom fields modelled after the legacy 'tblMatterCustomFields'.
/// </summary>
internal record MatterCustomFieldValue : LegacyRecord<(string, long?)>
{
    /// <summary>
    /// Free text identifier for the custom field (e.g. 'SalesTeam', 'Urgency').
    /// </summary>
    /// <remarks>
    /// Combined with the <see cref="CustomFieldCode"/>  forms an Id to get the field's data from the CustomFields collection.
    /// </remarks>
    public required string TabName
    {
        [UsedImplicitly]
        get; init;
    }

    /// <summary>
    /// Free text identifier for the custom field (e.g. 'SalesTeam', 'Urgency').
    /// </summary>
    /// <remarks>
    /// Combined with the <see cref="TabName"/> forms an Id to get the field's data from the CustomFields collection.
    /// </remarks>
    public required string CustomFieldCode
    {
        [UsedImplicitly]
        get; init;
    }

    /// <summary>
    /// Name for the category of the custom field (e.g. 'Tab 1', 'Extra', 'Sales Team').
    /// </summary>
    public required string Subject
    {
        [UsedImplicitly]
        get; init;
    }

    /// <summary>
    /// Indicates the order in which the field appears within the application.
    /// </summary>
    public required long DisplayOrder
    {
        [UsedImplicitly]
        get; init;
    }

    /// <summary>
    /// FK reference to the matter entity which this field belongs.
    /// </summary>
    public required (string MatterNumber, string MatterSuffix, string Action) MatterId
    {
        [UsedImplicitly]
        get; init;
    }

    /// <summary>
    /// The data type that the field uses (e.g. 'TEXT', 'COMBO', 'DATE').
    /// </summary>
    public required CustomFieldKind Field_Type
    {
        [UsedImplicitly]
        get;
        init;
    }

    /// <summary>
    /// <para>A stored date value associated with the field.</para>
    /// <para>Used when display type is 'Date'.</para>
    /// </summary>
    public required DateOnly? ValueDate
    {
        [UsedImplicitly]
        get;
        init;
    }

    /// <summary>
    /// <para>A stored decimal value associated with the field.</para>
    /// <para>Used when display type is 'Amount'.</para>
    /// </summary>
    public required decimal? ValueAmount
    {
        [UsedImplicitly]
        get;
        init;
    }

    /// <summary>
    /// <para>Code value for the field used to query against the Custom field pick lists.</para>
    /// <para>Used when display type is 'Combo/Country'.</para>
    /// </summary>
    /// <remarks>
    /// This refers to the <see cref="MatterCustomFieldTextValue"/> <seealso cref="CustomFieldCode"/>.
    /// </remarks>
    public required string ValueLookkupFK
    {
        [UsedImplicitly]
        get; init;
    }

    /// <summary>
    /// The user who created the field.
    /// </summary>
    public required string? Created_By_UserName
    {
        get;
        init;
    }

    /// <summary>
    /// The user who updated the field last.
    /// </summary>
    public required string? Updated_By_UserName
    {
        get;
        init;
    }

    /// <summary>
    /// The date/time that the field was created.
    /// </summary>
    public required DateOnly? Created_At
    {
        get;
        init;
    }

    /// <summary>
    /// <para>FK reference to [MatterCustomFieldTextValue.StringCode] converted to <see cref="long"/>.</para>
    /// <para>Used when display type is 'Combo/Country'.</para>
    /// </summary>
    public required long? ValueTextLookupFK
    {
        get;
        init;
    }

    /// <summary>
    /// The date/time that the field was last updated.
    /// </summary>
    public required DateOnly? Updated_At
    {
        get;
        init;
    }

    #region IDebuggerDisplay Implementation
    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(TabName);
    #endregion

    #region LegacyRecord Implementation
    #region Parser
    /// <summary>
    /// Builds one record per reader row. The Id is (tabName, valueTextLookupFK), and tabName is
    /// taken before trimming. The TabName property is trimmed, so the key and the property can
    /// differ by surrounding whitespace.
    /// </summary>
    private static MatterCustomFieldValue Parser(DataReaderParserContext Context)
    {
        // Kept untrimmed so the Id matches the raw column value. Trim it here and rows whose names
        // differ only in padding would merge into one key.
        var tabName = TryParseString(Context, Column.TabName, false);
        // Read once so the same value lands in both the Id and ValueTextLookupFK. A null lookup
        // gives an Id of (tabName, null), so all such rows on a tab share that key.
        var valueTextLookupFK = TryParseLong(Context, Column.ValueTextLookupFK);
        return new()
        {
            Id = (tabName, valueTextLookupFK), TabName = tabName.TrimSafe(), CustomFieldCode = TryParseString(Context, Column.CustomFieldCode, false),
            MatterId = Context.ParseMatterId(ReferenceKey, ReferenceSuffix, ReferenceAction), Subject = TryParseString(Context, Column.Subject, true), DisplayOrder = TryParseLong(Context, Column.DisplayOrder),
            Field_Type = CustomFieldKinds.Parse(TryParseString(Context, Column.Field_Type, true)), ValueTextLookupFK = valueTextLookupFK, ValueDate = Context.ParseDateInt(ValueDate_Epoch).OldIsNull(),
            ValueAmount = TryParseDecimal(Context, Column.ValueAmount).DefaultIsNull(), ValueLookkupFK = TryParseString(Context, Column.ValueLookkupFK, false), Created_By_UserName = TryParseString(Context, CreatedBy, true),
            Updated_By_UserName = TryParseString(Context, UpdatedBy, true), Created_At = Context.ParseDateInt(DateCreated_Epoch), Updated_At = Context.ParseDateInt(DateUpdated_Epoch)
        };
    }

    /// <summary>
    /// Gets <see cref="MatterCustomFieldValue"/> items from a "tblMatterCustomFields" table.
    /// </summary>
    /// <param name="ConnectionString">Connection string for the database to construct/read from.</param>
    /// <param name="ConnectionType">Connection type for the database to construct/read from.</param>
    /// <param name="Schema">Schema within the database to construct/read from.</param>
    /// <param name="Token">Cancellation token from which the creation is aware of.</param>
    /// <returns>An async enumerable of <see cref="MatterCustomFieldValue"/> items.</returns>
    public static IAsyncEnumerable<MatterCustomFieldValue> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        string Schema,
        CancellationToken Token = default)
    {
        // The table name is TableName, then Schema, then RecordType, joined with no separator, as
        // in the other legacy records.
        var tableName = TableName + Schema + RecordType;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, tableName, Token);
    }
    #endregion Parser

    #region IEquatable
    /// <inheritdoc />
    public override string ToString()
    {
        // Mirrors the compiler record ToString format, with the type name and members inside
        // braces.
        StringBuilder builder = new();
        builder.Append("MatterCustomFieldValue");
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
        // The comma goes in only after base members, so the output never opens with a separator.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append("TabName = ");
        builder.Append(TabName);
        builder.Append(", CustomFieldCode = ");
        builder.Append(CustomFieldCode);
        builder.Append(", Subject = ");
        builder.Append(Subject);
        builder.Append(", DisplayOrder = ");
        builder.Append(DisplayOrder.ToString());
        builder.Append(", MatterId = ");
        // MatterId is a value tuple, so it prints in tuple form, for example "(M1, 00, A)".
        builder.Append(MatterId.ToString());
        builder.Append(", Field_Type = ");
        builder.Append(Field_Type.ToString());
        builder.Append(", ValueDate = ");
        // A null date, amount or lookup prints as nothing after the "=" because Nullable ToString
        // returns an empty string.
        builder.Append(ValueDate.ToString());
        builder.Append(", ValueAmount = ");
        builder.Append(ValueAmount.ToString());
        builder.Append(", ValueLookkupFK = ");
        builder.Append(ValueLookkupFK);
        builder.Append(", Created_By_UserName = ");
        builder.Append(Created_By_UserName);
        builder.Append(", Updated_By_UserName = ");
        builder.Append(Updated_By_UserName);
        builder.Append(", Created_At = ");
        builder.Append(Created_At.ToString());
        builder.Append(", ValueTextLookupFK = ");
        builder.Append(ValueTextLookupFK.ToString());
        builder.Append(", Updated_At = ");
        builder.Append(Updated_At.ToString());
        return true;
    }

    /// <inheritdoc />
    public override int GetHashCode() => (((((((((((((base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(TabName)) * -1521134295 +
        EqualityComparer<string>.Default.GetHashCode(CustomFieldCode)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Subject)) * -1521134295 +
        EqualityComparer<long>.Default.GetHashCode(DisplayOrder)) * -1521134295 + EqualityComparer<(string, string, string)>.Default.GetHashCode(MatterId)) * -1521134295 +
        EqualityComparer<CustomFieldKind>.Default.GetHashCode(Field_Type)) * -1521134295 + EqualityComparer<DateOnly?>.Default.GetHashCode(ValueDate)) * -1521134295 +
        EqualityComparer<decimal?>.Default.GetHashCode(ValueAmount)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ValueLookkupFK)) * -1521134295 +
        EqualityComparer<string>.Default.GetHashCode(Created_By_UserName)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Updated_By_UserName)) * -1521134295 +
        EqualityComparer<DateOnly?>.Default.GetHashCode(Created_At)) * -1521134295 + EqualityComparer<long?>.Default.GetHashCode(ValueTextLookupFK)) * -1521134295 +
        EqualityComparer<DateOnly?>.Default.GetHashCode(Updated_At);

    /// <inheritdoc />
    public virtual bool Equals(MatterCustomFieldValue? other) => ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<string>.Default.Equals(TabName, other!.TabName) &&
        EqualityComparer<string>.Default.Equals(CustomFieldCode, other.CustomFieldCode) && EqualityComparer<string>.Default.Equals(Subject, other.Subject) &&
        EqualityComparer<long>.Default.Equals(DisplayOrder, other.DisplayOrder) && EqualityComparer<(string, string, string)>.Default.Equals(MatterId, other.MatterId) &&
        EqualityComparer<CustomFieldKind>.Default.Equals(Field_Type, other.Field_Type) && EqualityComparer<DateOnly?>.Default.Equals(ValueDate, other.ValueDate) &&
        EqualityComparer<decimal?>.Default.Equals(ValueAmount, other.ValueAmount) && EqualityComparer<string>.Default.Equals(ValueLookkupFK, other.ValueLookkupFK) &&
        EqualityComparer<string>.Default.Equals(Created_By_UserName, other.Created_By_UserName) && EqualityComparer<string>.Default.Equals(Updated_By_UserName, other.Updated_By_UserName) &&
        EqualityComparer<DateOnly?>.Default.Equals(Created_At, other.Created_At) && EqualityComparer<long?>.Default.Equals(ValueTextLookupFK, other.ValueTextLookupFK) &&
        EqualityComparer<DateOnly?>.Default.Equals(Updated_At, other.Updated_At));

    /// <summary>
    /// The copy constructor for with-expressions. It must assign all fourteen properties, since
    /// SetsRequiredMembers tells the compiler they are all set, and a skipped one would stay
    /// default on the clone without a warning.
    /// </summary>
    [SetsRequiredMembers]
    protected MatterCustomFieldValue(MatterCustomFieldValue original) : base(original)
    {
        // The assignments follow declaration order. TabName is copied as is, already trimmed, not
        // re-read from the raw value.
        TabName = original.TabName;
        CustomFieldCode = original.CustomFieldCode;
        Subject = original.Subject;
        DisplayOrder = original.DisplayOrder;
        MatterId = original.MatterId;
        Field_Type = original.Field_Type;
        ValueDate = original.ValueDate;
        ValueAmount = original.ValueAmount;
        ValueLookkupFK = original.ValueLookkupFK;
        Created_By_UserName = original.Created_By_UserName;
        Updated_By_UserName = original.Updated_By_UserName;
        Created_At = original.Created_At;
        ValueTextLookupFK = original.ValueTextLookupFK;
        Updated_At = original.Updated_At;
    }

    /// <inheritdoc />
    [SuppressMessage("Style", "IDE0290: Use primary constructor", Justification = "May cause issues with constructor generation.")]
    public MatterCustomFieldValue() { }
    #endregion IEquatable
    #endregion LegacyRecord Implementation
}
