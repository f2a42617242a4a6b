/*
 * Builds the schema for one custom field column, naming it from the prefix and the tab, area and
 * field numbers; TryCreate returns null when no field id is given.
 */
namespace UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields;

static class CustomColumns
{
    public static CustomColumnSchema? TryCreate(string Prefix, long TabNumber, long AreaNumber, long FieldNumber, long? FieldId) =>
        FieldId is { } _FieldId
            ? Create(Prefix, TabNumber, AreaNumber, FieldNumber, _FieldId)
            : null;

    public static CustomColumnSchema Create(string Prefix, long TabNumber, long AreaNumber, long FieldNumber, long FieldId)
    {
        // Area and field numbers are padded to two digits, so tab 1, area 2, field 3 give the
        // prefix followed by "1_02_03".
        return
            new CustomColumnSchema
            {
                Column = $"{Prefix}{TabNumber}_{AreaNumber:00}_{FieldNumber:00}",
                FieldNumber = FieldNumber,
                PropertyId = FieldId,
            };
    }
}
