namespace UniversalMigrator.Extract.SyleTec.Legacy;

/// <summary>
/// Maps the legacy numeric custom-field type codes to named field types.
/// </summary>
internal static class CustomField_DataTypes
{
    /// <summary>
    /// Codes outside 0 to 8, and null, map to Unknown instead of throwing; for example 9 gives
    /// Unknown.
    /// </summary>
    public static CustomField_DataType Parse(Int64? Input) => Input switch
    {
        0 => CustomField_DataType.Number,
        1 => CustomField_DataType.Decimal,
        2 => CustomField_DataType.Date,
        3 => CustomField_DataType.YesNo,
        4 => CustomField_DataType.String,
        5 => CustomField_DataType.Lookup,
        6 => CustomField_DataType.EmailAddress,
        7 => CustomField_DataType.WebAddress,
        8 => CustomField_DataType.Text,
        _ => CustomField_DataType.Unknown,
    };
}
