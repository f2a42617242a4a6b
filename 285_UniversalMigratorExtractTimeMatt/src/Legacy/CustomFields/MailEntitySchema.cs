/*
 * Describes how mail records map to source columns. The shared entity fields use act_ columns,
 * three added matter and client fields use mat_ columns, and one custom-field tab holds a single
 * area of eight text columns. Create assembles that layout. The other members extend the base
 * record's printing, hashing, equality and copying with the three added descriptors, calling the
 * EntitySchema version first in each case.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields
{
    internal record MailEntitySchema : EntitySchema
    {
        /// <summary>
        /// Names MailEntitySchema as the equality contract, so record equality treats a mail schema
        /// as different from a base or sibling schema holding the same shared descriptors.
        /// </summary>
        protected override Type EqualityContract
        {
            get
            {
                return typeof(MailEntitySchema);
            }
        }

        /// <summary>
        /// Builds a new instance on each call; EntitySchemas.Mail calls it once and keeps the
        /// result.
        /// </summary>
        public static MailEntitySchema Create()
        {
            // One tab (PropertyId -1) holds one area (PropertyId -2) whose columns map text1 to
            // text8 to field numbers 1 to 8. Column9 is set to null, leaving the ninth slot empty.
            CustomFieldSchema customFields = new()
            {
                Tab01 = new()
                {
                    TabNumber = 1,
                    PropertyId = -1,
                    Areas =
                    [
                        new UnknownAreaSchema()
                        {
                            // PropertyIds run 47 to 50, then jump to 62 to 65 for the last four
                            // columns.
                            TabNumber = 1,
                            AreaNumber = 1,
                            PropertyId = -2,
                            Column1 = new()
                            {
                                FieldNumber = 1,
                                Column = "text1",
                                PropertyId = 47,
                            },
                            Column2 = new()
                            {
                                FieldNumber = 2,
                                Column = "text2",
                                PropertyId = 48,
                            },
                            Column3 = new()
                            {
                                FieldNumber = 3,
                                Column = "text3",
                                PropertyId = 49,
                            },
                            Column4 = new()
                            {
                                FieldNumber = 4,
                                Column = "text4",
                                PropertyId = 50,
                            },
                            Column5 = new()
                            {
                                FieldNumber = 5,
                                Column = "text5",
                                PropertyId = 62,
                            },
                            Column6 = new()
                            {
                                FieldNumber = 6,
                                Column = "text6",
                                PropertyId = 63,
                            },
                            Column7 = new()
                            {
                                FieldNumber = 7,
                                Column = "text7",
                                PropertyId = 64,
                            },
                            Column8 = new()
                            {
                                FieldNumber = 8,
                                Column = "text8",
                                PropertyId = 65,
                            },
                            Column9 = null,
                        },
                    ],
                },
            };

            // The shared fields read act_ columns while the three added descriptors read mat_
            // columns. Every required member of both levels must be set here, or this initializer
            // fails to compile.
            return new MailEntitySchema()
            {
                ClassificationCode = new() { PropertyId = 5, Column = "act_classcode" },
                Staff = new() { PropertyId = 7, Column = "act_staffcode" },
                Flags_Notify = new() { PropertyId = 14, Column = "act_notifyflag" },
                Flags_Trigger = new() { PropertyId = 16, Column = "act_followupflag" },
                Flags_Review = new() { PropertyId = 64, Column = "act_reviewflag" },
                Flags_Billable = new() { PropertyId = 66, Column = "act_billflag" },
                Flags_Private = new() { PropertyId = 17, Column = "act_privateflag" },
                Flags_Status = new() { PropertyId = 18, Column = "act_statusflag" },
                Memo = new() { PropertyId = 51, Column = "act_notes" },
                Matter_Reference = new() { PropertyId = 9, Column = "mat_ref" },
                Matter_Number = new() { PropertyId = 10, Column = "mat_number" },
                Client_Name = new() { PropertyId = 8, Column = "mat_client" },
                CustomFields = customFields,
            };
        }

        /// <summary>
        /// These descriptors go beyond the shared set and are declared here rather than on
        /// EntitySchema. Only this type's equality, hash and printed text include them.
        /// </summary>
        public required CustomColumnSchema Matter_Reference { get; init; }

        public required CustomColumnSchema Matter_Number { get; init; }

        public required CustomColumnSchema Client_Name { get; init; }

        /// <summary>
        /// Prints the type name and then all members, base ones first, ending with Client_Name.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new();
            builder.Append("MailEntitySchema");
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
            return true;
        }

        /// <summary>
        /// Extends the base hash with the three added descriptors in declaration order, one
        /// multiply-and-add step each.
        /// </summary>
        public override int GetHashCode()
        {
            return ((base.GetHashCode() * -1521134295 + EqualityComparer<CustomColumnSchema>.Default.GetHashCode(Matter_Reference)) * -1521134295 + EqualityComparer<CustomColumnSchema>.Default.GetHashCode(Matter_Number)) * -1521134295 + EqualityComparer<CustomColumnSchema>.Default.GetHashCode(Client_Name);
        }

        /// <summary>
        /// The EntitySchema comparison checks the shared descriptors first, and only if it passes
        /// are the three added ones compared.
        /// </summary>
        public virtual bool Equals(MailEntitySchema? other)
        {
            return (object)this == other || (base.Equals(other) && EqualityComparer<CustomColumnSchema>.Default.Equals(Matter_Reference, other.Matter_Reference) && EqualityComparer<CustomColumnSchema>.Default.Equals(Matter_Number, other.Matter_Number) && EqualityComparer<CustomColumnSchema>.Default.Equals(Client_Name, other.Client_Name));
        }

        /// <summary>
        /// Copy constructor for with-expressions: the base copies the shared descriptors, then the
        /// three added ones are assigned from original.
        /// </summary>
        [SetsRequiredMembers]
        protected MailEntitySchema(MailEntitySchema original)
            : base(original)
        {
            Matter_Reference = original.Matter_Reference;
            Matter_Number = original.Matter_Number;
            Client_Name = original.Client_Name;
        }

        /// <summary>
        /// Used by the object initializer in Create.
        /// </summary>
        public MailEntitySchema()
        {
        }
    }
}
