/*
 * Declares the fixed schemas that tie legacy activity and calendar entry columns to numeric
 * property ids. Each Create builds a record whose shared columns (classification code, staff,
 * flags and memo) are inherited from EntitySchema, and whose matter and client columns are
 * declared here as required init properties. Custom fields sit in a single tab 1, whose Areas
 * array holds area schemas that pair columns with field numbers and property ids. The result's
 * CustomFields value is a CustomFieldSchema, the type that __DataReaderExtensions.CustomFields
 * walks to read values. The activity schema writes its one area inline, while the calendar entry
 * schema builds six areas through AreaSchemas.CreateUnknown.
 */
using System.Collections.Immutable;

using UniversalMigrator.Extract.TimeMatters.Legacy;

namespace UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields;

/// <summary>
/// Activity record schema: the inherited columns plus matter reference, matter number and client
/// name.
/// </summary>
record ActivityEntitySchema : EntitySchema
{
    /// <summary>
    /// Builds a new instance on every call. Compared with the calendar entry schema, it uses
    /// property id 78 for review and 6 for matter reference instead of 86 and 9, and it reuses the
    /// same d.eb column calls for the shared fields.
    /// </summary>
    public static ActivityEntitySchema Create()
    {
        // Flags_Billable is set to null, so an activity has no billable column. The tab gets
        // PropertyId -1, and its single inline area 1 gets long.MinValue, eight columns with field
        // numbers 1 to 8, and no ninth column.
        return new ActivityEntitySchema
        {
            ClassificationCode = new CustomColumnSchema
            {
                PropertyId = 5,
                Column = d.eb.brn(),
            },
            Staff = new CustomColumnSchema
            {
                PropertyId = 7,
                Column = d.eb.bro(),
            },

            Flags_Notify = new CustomColumnSchema
            {
                PropertyId = 14,
                Column = d.eb.brp(),
            },
            Flags_Trigger = new CustomColumnSchema
            {
                PropertyId = 16,
                Column = d.eb.brq(),
            },
            Flags_Review = new CustomColumnSchema
            {
                PropertyId = 78,
                Column = d.eb.brr(),
            },
            Flags_Billable = null,
            Flags_Private = new CustomColumnSchema
            {
                PropertyId = 17,
                Column = d.eb.brs(),
            },
            Flags_Status = new CustomColumnSchema
            {
                PropertyId = 18,
                Column = d.eb.brt(),
            },

            Memo = new CustomColumnSchema
            {
                PropertyId = 43,
                Column = d.eb.bru(),
            },

            Matter_Reference = new CustomColumnSchema
            {
                PropertyId = 6,
                Column = d.eb.brv(),
            },
            Matter_Number = new CustomColumnSchema
            {
                PropertyId = 10,
                Column = d.eb.brw(),
            },
            Client_Name = new CustomColumnSchema
            {
                PropertyId = 8,
                Column = d.eb.brx(),
            },

            CustomFields = new CustomFieldSchema
            {
                Tab01 = new TabSchema
                {
                    TabNumber = 01,
                    PropertyId = -1,
                    Areas = ImmutableArray.Create<AreaSchema>(
                        new UnknownAreaSchema
                        {
                            TabNumber = +01,
                            AreaNumber = +01,
                            PropertyId = long.MinValue,
                            Column1 = new CustomColumnSchema { FieldNumber = 01, Column = d.eb.brf(), PropertyId = 39, },
                            Column2 = new CustomColumnSchema { FieldNumber = 02, Column = d.eb.brg(), PropertyId = 40, },
                            Column3 = new CustomColumnSchema { FieldNumber = 03, Column = d.eb.brh(), PropertyId = 41, },
                            Column4 = new CustomColumnSchema { FieldNumber = 04, Column = d.eb.bri(), PropertyId = 42, },
                            Column5 = new CustomColumnSchema { FieldNumber = 05, Column = d.eb.brj(), PropertyId = 53, },
                            Column6 = new CustomColumnSchema { FieldNumber = 06, Column = d.eb.brk(), PropertyId = 54, },
                            Column7 = new CustomColumnSchema { FieldNumber = 07, Column = d.eb.brl(), PropertyId = 55, },
                            Column8 = new CustomColumnSchema { FieldNumber = 08, Column = d.eb.brm(), PropertyId = 56, },
                            Column9 = null,
                        })
                }
            },
        };
    }

    /// <summary>
    /// These are declared required, so any object initializer, such as the one in Create, fails to
    /// compile unless it sets them.
    /// </summary>
    public required CustomColumnSchema Matter_Reference { get; init; }
    public required CustomColumnSchema Matter_Number { get; init; }
    /// <summary>
    /// Only the activity schema carries a client name column.
    /// </summary>
    public required CustomColumnSchema Client_Name { get; init; }
}

/// <summary>
/// Calendar entry record schema: the inherited columns plus matter reference and matter number,
/// with no client name.
/// </summary>
record CalendarEntryEntitySchema : EntitySchema
{
    public static CalendarEntryEntitySchema Create()
    {
        // Unlike the activity schema, this one sets Flags_Billable (property id 85, column from
        // d.eb.bsd()). Tab 1 lists areas 2 to 7. Each is built by AreaSchemas.CreateUnknown with
        // the same d.eb.bsc() first argument, tab 1, its own area number, a value from -102 to
        // -107 and nine further numbers.
        return new CalendarEntryEntitySchema
        {
            ClassificationCode = new CustomColumnSchema
            {
                PropertyId = 5,
                Column = d.eb.brn(),
            },
            Staff = new CustomColumnSchema
            {
                PropertyId = 7,
                Column = d.eb.bro(),
            },

            Flags_Notify = new CustomColumnSchema
            {
                PropertyId = 14,

                Column = d.eb.brp(),
            },
            Flags_Trigger = new CustomColumnSchema
            {
                PropertyId = 16,

                Column = d.eb.brq(),
            },
            Flags_Review = new CustomColumnSchema
            {
                PropertyId = 86,

                Column = d.eb.brr(),
            },
            Flags_Billable = new CustomColumnSchema
            {
                PropertyId = 85,

                Column = d.eb.bsd(),
            },
            Flags_Private = new CustomColumnSchema
            {
                PropertyId = 17,

                Column = d.eb.brs(),
            },
            Flags_Status = new CustomColumnSchema
            {
                PropertyId = 18,

                Column = d.eb.brt(),
            },

            Memo = new CustomColumnSchema
            {
                PropertyId = 43,

                Column = d.eb.bru(),
            },

            Matter_Reference = new CustomColumnSchema
            {
                PropertyId = 9,

                Column = d.eb.brv(),
            },
            Matter_Number = new CustomColumnSchema
            {
                PropertyId = 10,

                Column = d.eb.brw(),
            },

            CustomFields = new CustomFieldSchema
            {
                Tab01 = new TabSchema
                {
                    TabNumber = 01,
                    PropertyId = -1,
                    Areas = ImmutableArray.Create<AreaSchema>(
                        AreaSchemas.CreateUnknown(d.eb.bsc(), 01, 02, -102, 19, 20, 21, 22, 23, 24, 25, 26, 27),
                        AreaSchemas.CreateUnknown(d.eb.bsc(), 01, 03, -103, 28, 29, 30, 31, 32, 33, 34, 35, 36),
                        AreaSchemas.CreateUnknown(d.eb.bsc(), 01, 04, -104, 37, 38, 39, 55, 56, 57, 58, 59, 60),
                        AreaSchemas.CreateUnknown(d.eb.bsc(), 01, 05, -105, 40, 41, 42, 61, 62, 63, 64, 65, 66),
                        AreaSchemas.CreateUnknown(d.eb.bsc(), 01, 06, -106, 67, 68, 69, 70, 71, 72, 73, 74, 75),
                        AreaSchemas.CreateUnknown(d.eb.bsc(), 01, 07, -107, 76, 77, 78, 79, 80, 81, 82, 83, 84)),
                }
            },
        };
    }

    /// <summary>
    /// These are required, as in the activity schema, and Create sets both.
    /// </summary>
    public required CustomColumnSchema Matter_Reference { get; init; }
    public required CustomColumnSchema Matter_Number { get; init; }
}
