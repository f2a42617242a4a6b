namespace UniversalMigrator.Extract.SyleTec.Legacy;

/// <summary>
/// Maps the legacy numeric custom-field type codes to named field types.
/// </summary>
internal static class CustomField_DataTypes
{
    /// <summary>
    /// Codes outside 1 to 9, and null, map to Unknown instead of throwing; for example 10 gives
    /// Unknown.
    /// </summary>
    public static CustomField_DataType Parse(Int64? Input) => Input switch
    {
        1 => CustomField_DataType.Number,
        2 => CustomField_DataType.Decimal,
        3 => CustomField_DataType.Date,
        4 => CustomField_DataType.YesNo,
        5 => CustomField_DataType.String,
        6 => CustomField_DataType.Lookup,
        7 => CustomField_DataType.EmailAddress,
        8 => CustomField_DataType.WebAddress,
        9 => CustomField_DataType.Text,
        _ => CustomField_DataType.Unknown,
    };
}
