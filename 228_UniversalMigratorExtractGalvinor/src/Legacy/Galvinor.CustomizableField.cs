namespace UniversalMigrator.Extract.Galvinor.Legacy;

/// <summary>
/// Customizable Fields
/// This table holds all of the customizable fields that are listed in the matter tab of the matter screen.
/// </summary>
internal record CustomizableField : DisplayRecord, IEquatable<CustomizableField>
{
    #region Columns

    /// <summary>
    /// Description of custom field
    /// </summary>
    public required string DefaultValue { get; init; }
    /// <summary>
    /// The name of the field in the related matter whose value will be displayed in the given customizable field.
    /// </summary>
    public required string Column { get; init; }

    #endregion

    /// <summary>
    /// Shows Column as the identity and DefaultValue as the data, so fields can be told apart while
    /// debugging.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
         => base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(Column)
            .Data.Add(DefaultValue);
}
