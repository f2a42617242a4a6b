/*
 * Describes how matter records map to source columns. The shared entity fields and four matter and
 * client fields use mat_ columns, and three custom-field tabs hold areas built through
 * AreaSchemas.CreateUnknown. Create assembles that layout on each call. The remaining members
 * extend the base record's printing, hashing, equality and copying with the four added
 * descriptors, calling the EntitySchema version first in each case.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields
{
    internal record MatterEntitySchema : EntitySchema
    {
        /// <summary>
        /// Names MatterEntitySchema as the equality contract, so record equality treats a matter
        /// schema as different from a base or mail schema holding the same shared descriptors.
        /// </summary>
        protected override Type EqualityContract
        {
            get
            {
                return typeof(MatterEntitySchema);
            }
        }

        /// <summary>
        /// Builds a new schema on each call; EntitySchemas.Matter calls it once. Every area is
        /// built by AreaSchemas.CreateUnknown, which receives the "text" prefix, the tab number,
        /// the area number, a negative area PropertyId and nine nullable numbers laid out in
        /// aligned columns.
        /// </summary>
        public static MatterEntitySchema Create()
        {
            // Tabs use PropertyIds -1 to -3, and area ids run -101 to -107, -109 to -114 and -115
            // to -120. Tab01 has areas 1 to 7, while Tab02 and Tab03 start at area 2. In Tab01's
            // first area only slots four, six and seven are non-null. No positive number repeats
            // across the custom slots and the descriptors set below.
            CustomFieldSchema customFields = new()
            {
                Tab01 = new()
                {
                    TabNumber = 1,
                    PropertyId = -1,
                    Areas =
                    [
                        AreaSchemas.CreateUnknown("text", 1, 1, -101, null,   null,   null,   4,    null,   6,      7,      null,   null),
						AreaSchemas.CreateUnknown("text", 1, 2, -102, 14,     15,     16,     17,   18,     19,     20,     21,     22),
                        AreaSchemas.CreateUnknown("text", 1, 3, -103, 23,     24,     25,     26,   27,     28,     29,     30,     31),
                        AreaSchemas.CreateUnknown("text", 1, 4, -104, 32,     33,     34,     117,  118,    119,    120,    121,    122),
                        AreaSchemas.CreateUnknown("text", 1, 5, -105, 35,     36,     37,     123,  124,    125,    126,    127,    128),
                        AreaSchemas.CreateUnknown("text", 1, 6, -106, 129,    130,    131,    132,  133,    134,    135,    136,    137),
                        AreaSchemas.CreateUnknown("text", 1, 7, -107, 138,    139,    140,    141,  142,    143,    144,    145,    146),
                    ],
                },
                Tab02 = new()
                {
                    TabNumber = 2,
                    PropertyId = -2,
					Areas =
					[
						AreaSchemas.CreateUnknown("text", 2, 2, -109, 39,    40,    41,    42,    43,    44,    45,    46,    47),
						AreaSchemas.CreateUnknown("text", 2, 3, -110, 48,    49,    50,    51,    52,    53,    54,    55,    56),
						AreaSchemas.CreateUnknown("text", 2, 4, -111, 57,    58,    59,    60,    61,    62,    63,    64,    65),
						AreaSchemas.CreateUnknown("text", 2, 5, -112, 66,    67,    68,    69,    70,    71,    72,    73,    74),
						AreaSchemas.CreateUnknown("text", 2, 6, -113, 147,    148,    149,    150,    151,    152,    153,    154,    155),
						AreaSchemas.CreateUnknown("text", 2, 7, -114, 156,    157,    158,    159,    160,    161,    162,    163,    164),
					],
				},
                Tab03 = new()
                {
                    TabNumber = 3,
                    PropertyId = -3,
					Areas =
					[
						AreaSchemas.CreateUnknown("text", 3, 2, -115, 75,    76,    77,    78,    79,    80,    81,    82,    83),
						AreaSchemas.CreateUnknown("text", 3, 3, -116, 84,    85,    86,    87,    88,    89,    90,    91,    92),
						AreaSchemas.CreateUnknown("text", 3, 4, -117, 93,    94,    95,    96,    97,    98,    99,    100,   101),
						AreaSchemas.CreateUnknown("text", 3, 5, -118, 102,   103,   104,   105,   106,   107,   108,   109,   110),
						AreaSchemas.CreateUnknown("text", 3, 6, -119, 165,    166,    167,    168,    169,    170,    171,    172,    173),
						AreaSchemas.CreateUnknown("text", 3, 7, -120, 174,    175,    176,    177,    178,    179,    180,    181,    182),
					],
				},
            };

            // Sets every required member of both levels. Besides the descriptors Mail also has, it
            // sets Client_Number, and the shared fields use mat_ columns instead of act_ ones.
            return new MatterEntitySchema()
            {
                ClassificationCode = new() { PropertyId = 2, Column = "mat_classcode" },
                Staff = new() { PropertyId = 5, Column = "mat_staffcode" },
                Flags_Notify = new() { PropertyId = 9, Column = "mat_notifyflag" },
                Flags_Trigger = new() { PropertyId = 10, Column = "mat_followupflag" },
                Flags_Review = new() { PropertyId = 184, Column = "mat_reviewflag" },
                Flags_Billable = new() { PropertyId = 183, Column = "mat_billflag" },
                Flags_Private = new() { PropertyId = 11, Column = "mat_privateflag" },
                Flags_Status = new() { PropertyId = 12, Column = "mat_statusflag" },
                Memo = new() { PropertyId = 38, Column = "mat_notes" },
                Matter_Reference = new() { PropertyId = 1, Column = "mat_ref" },
                Matter_Number = new() { PropertyId = 3, Column = "mat_number" },
                Client_Name = new() { PropertyId = 8, Column = "mat_client" },
                Client_Number = new() { PropertyId = 196, Column = "mat_clientno" },
                CustomFields = customFields,
            };
        }

        /// <summary>
        /// These descriptors go beyond the shared set and are declared here rather than on
        /// EntitySchema. Only this type's equality, hash and printed text include them; Mail
        /// declares its own same-named three.
        /// </summary>
        public required CustomColumnSchema Matter_Reference { get; init; }

        public required CustomColumnSchema Matter_Number { get; init; }

        public required CustomColumnSchema Client_Name { get; init; }

        public required CustomColumnSchema Client_Number { get; init; }

        /// <summary>
        /// Prints the type name and all members, base ones first, ending with Client_Number.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new();
            builder.Append("MatterEntitySchema");
            builder.Append(" { ");
            if (PrintMembers(builder))
            {
                builder.Append(' ');
            }
            builder.Append('}');
            return builder.ToString();
        }

        /// <summary>
        /// The base PrintMembers always returns true, so the separator before Matter_Reference is
        /// always written.
        /// </summary>
        protected override bool PrintMembers(StringBuilder builder)
        {
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }
            builder.Append("Matter_Reference");
            builder.Append(" = ");
            builder.Append((object)this.Matter_Reference);
            builder.Append(", ");
            builder.Append("Matter_Number");
            builder.Append(" = ");
            builder.Append((object)Matter_Number);
            builder.Append(", ");
            builder.Append("Client_Name");
            builder.Append(" = ");
            builder.Append((object)Client_Name);
            builder.Append(", ");
            builder.Append("Client_Number");
            builder.Append(" = ");
            builder.Append((object)Client_Number);
            return true;
        }

        public override int GetHashCode()
        {
            // Extends the base hash with the four added descriptors in declaration order, one
            // multiply-and-add step each.
            return (((base.GetHashCode() * -1521134295 + EqualityComparer<CustomColumnSchema>.Default.GetHashCode(Matter_Reference)) * -1521134295 + EqualityComparer<CustomColumnSchema>.Default.GetHashCode(Matter_Number)) * -1521134295 + EqualityComparer<CustomColumnSchema>.Default.GetHashCode(Client_Name)) * -1521134295 + EqualityComparer<CustomColumnSchema>.Default.GetHashCode(Client_Number);
        }

        public virtual bool Equals(MatterEntitySchema? other)
        {
            // The cast selects the EntitySchema overload, which compares the shared descriptors
            // before the four added ones are checked.
            return (object)this == other || (base.Equals((EntitySchema?)other) && EqualityComparer<CustomColumnSchema>.Default.Equals(Matter_Reference, other.Matter_Reference) && EqualityComparer<CustomColumnSchema>.Default.Equals(Matter_Number, other.Matter_Number) && EqualityComparer<CustomColumnSchema>.Default.Equals(Client_Name, other.Client_Name) && EqualityComparer<CustomColumnSchema>.Default.Equals(Client_Number, other.Client_Number));
        }

        /// <summary>
        /// Copy constructor for with-expressions: the base copies the shared descriptors, then the
        /// four added ones are assigned from original.
        /// </summary>
        [SetsRequiredMembers]
        protected MatterEntitySchema(MatterEntitySchema original)
            : base(original)
        {
            Matter_Reference = original.Matter_Reference;
            Matter_Number = original.Matter_Number;
            Client_Name = original.Client_Name;
            Client_Number = original.Client_Number;
        }

        /// <summary>
        /// Used by the object initializer in Create.
        /// </summary>
        public MatterEntitySchema()
        {
        }
    }
}
