/*
 * Turns a numeric field-type code into the FieldTypeKind enum so callers can branch on named
 * kinds, as ListFieldDefinitionJsonExtensions does; it is a pure switch that keeps no state.
 */
#nullable enable
namespace UniversalMigrator.Connectivity.Sharepoint.Endpoints;

public static class FieldTypeKinds
{
    /// <summary>
    /// Codes 1 through 31 each map to one member. Any other value falls to Unknown, including 0,
    /// negatives and anything above 31, so 20 gives User, 32 gives Unknown and no input throws.
    /// </summary>
    public static FieldTypeKind Parse(long Value)
    {
        return Value switch
        {
            1 => FieldTypeKind.Integer,
            2 => FieldTypeKind.Text,
            3 => FieldTypeKind.Note,
            4 => FieldTypeKind.DateTime,
            5 => FieldTypeKind.Counter,
            6 => FieldTypeKind.Choice,
            7 => FieldTypeKind.Lookup,
            8 => FieldTypeKind.Boolean,
            9 => FieldTypeKind.Number,
            10 => FieldTypeKind.Currency,
            11 => FieldTypeKind.URL,
            12 => FieldTypeKind.Computed,
            13 => FieldTypeKind.Threading,
            14 => FieldTypeKind.Guid,
            15 => FieldTypeKind.MultiChoice,
            16 => FieldTypeKind.GridChoice,
            17 => FieldTypeKind.Calculated,
            18 => FieldTypeKind.File,
            19 => FieldTypeKind.Attachments,
            20 => FieldTypeKind.User,
            21 => FieldTypeKind.Recurrence,
            22 => FieldTypeKind.CrossProjectLink,
            23 => FieldTypeKind.ModStat,
            24 => FieldTypeKind.Error,
            25 => FieldTypeKind.ContentTypeId,
            26 => FieldTypeKind.PageSeparator,
            27 => FieldTypeKind.ThreadIndex,
            28 => FieldTypeKind.WorkflowStatus,
            29 => FieldTypeKind.AllDayEvent,
            30 => FieldTypeKind.WorkflowEventType,
            31 => FieldTypeKind.MaxItems,
            _ => FieldTypeKind.Unknown,
        };



    }
}
