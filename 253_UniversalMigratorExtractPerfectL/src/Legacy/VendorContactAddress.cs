/*
 * Reads vendor office addresses from a legacy table and turns each row into an immutable record
 * keyed by vendor code and address code. ListAsync passes a fixed command and the private Parser
 * to LegacyParser.ListAsync, which returns the records as an async stream. Parser maps columns to
 * properties with the street columns shifted by one, so street1 becomes the attention line and
 * street2 to street5 become lines one to four. ToString and PrintMembers replace the record's
 * generated text so that every field is printed after whatever the base record prints.
 */
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PerfectLaw.Legacy
{
    /// <summary>
    /// represents the Central Contacts – Vendor Office Address
    /// CONTACTS table
    /// </summary>
    /// <remarks>
    /// category=V
    /// </remarks>
    internal record VendorContactAddress : LegacyRecord<(string, string)>
    {
        /// <summary>
        /// Holds the same value as the first half of Id; both are read from vend_code in one step,
        /// so they cannot differ.
        /// </summary>
        public required string VendorId { get; init; }
        public required string AddressCode { get; init; }

        /// <summary>
        /// Filled from street1, so each later address line is one behind its column: for example
        /// street3 goes to Address1_Line2.
        /// </summary>
        public required string Address1_AttentionTo { get; init; }
        public required string Address1_Line1 { get; init; }

        public required string Address1_Line2 { get; init; }

        public required string Address1_Line3 { get; init; }

        public required string Address1_Line4 { get; init; }

        public required string Phone_Work { get; init; }

        public required string Phone_Fax { get; init; }

        public required string Email_Work { get; init; }

        /// <summary>
        /// Filled from the remittance column.
        /// </summary>
        public required string AccountNumber { get; init; }

        public required string Notes { get; init; }

        /// <summary>
        /// Adds nothing to the base debugger text, so the debugger shows only what LegacyRecord
        /// prints.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);

        /// <summary>
        /// Builds one record from the current row. The two key columns are read without the extra
        /// true flag that every other text column passes, and Notes comes from the shared Notes
        /// extension, which reads the Notes column.
        /// </summary>
        static VendorContactAddress Parser(DataReaderParserContext Context)
        {
            // Both parts are kept in locals so that one read feeds both the tuple Id and the
            // separate properties.
            var vendorId = Context.TryParseString("vend_code");
            var addressCode = Context.TryParseString("add_code");
            return new()
            {
                Id = (vendorId, addressCode),
                VendorId = vendorId, 
                AddressCode = addressCode,

                Address1_AttentionTo = Context.TryParseString("street1", true),
                Address1_Line1 = Context.TryParseString("street2", true),

                Address1_Line2 = Context.TryParseString("street3", true),

                Address1_Line3 = Context.TryParseString("street4", true),

                Address1_Line4 = Context.TryParseString("street5", true),

                Phone_Work = Context.TryParseString("phone", true),

                Phone_Fax = Context.TryParseString("fax", true),

                Email_Work = Context.TryParseString("email", true),

                AccountNumber = Context.TryParseString("remittance", true),

                Notes = Context.Notes()
            };
        }

        /// <summary>
        /// Hides the base ListAsync with the `new` modifier, so it is called only when the static
        /// type is VendorContactAddress.
        /// </summary>
        public new static IAsyncEnumerable<VendorContactAddress> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            var commandText = "SELECT all fields FROM Addres where CATEGORY = V";
            return LegacyParser.ListAsync<VendorContactAddress>(ConnectionString, ConnectionType, Parser, commandText, Token);
        }

        /// <inheritdoc cref="LegacyRecord.ToString"/>
        public override string ToString()
        {
            // Produces text such as "VendorContactAddress { ..., VendorId = X, ... }". The space
            // before the closing brace is added only when PrintMembers returns true.
            var builder = new StringBuilder();
            builder.Append(nameof(VendorContactAddress));
            builder.Append(" { ");
            if (PrintMembers(builder)) builder.Append(' ');
            builder.Append('}');
            return builder.ToString();
        }

        /// <summary>
        /// Prints the members of the current record to the provided <see cref="StringBuilder"/> in a structured format.
        /// </summary>
        protected override bool PrintMembers(StringBuilder builder)
        {
            // Adds the comma only when the base printed something, so the text never starts with a
            // stray separator. A null value adds nothing after " = ".
            if (base.PrintMembers(builder)) builder.Append(", ");
            builder.Append(nameof(VendorId));
            builder.Append(" = ");
            builder.Append(VendorId);

            builder.Append(", ");
            builder.Append(nameof(AddressCode));
            builder.Append(" = ");
            builder.Append(AddressCode);
            
            builder.Append(", ");
            builder.Append(nameof(Address1_AttentionTo));
            builder.Append(" = ");
            builder.Append(Address1_AttentionTo);

            builder.Append(", ");
            builder.Append(nameof(Address1_Line1));
            builder.Append(" = ");
            builder.Append(Address1_Line1);

            builder.Append(", ");
            builder.Append(nameof(Address1_Line2));
            builder.Append(" = ");
            builder.Append(Address1_Line2);
            
            builder.Append(", ");
            builder.Append(nameof(Address1_Line3));
            builder.Append(" = ");
            builder.Append(Address1_Line3);

            builder.Append(", ");
            builder.Append(nameof(Address1_Line4));
            builder.Append(" = ");
            builder.Append(Address1_Line4);

            builder.Append(", ");
            builder.Append(nameof(Phone_Work));
            builder.Append(" = ");
            builder.Append(Phone_Work);

            builder.Append(", ");
            builder.Append(nameof(Phone_Fax));
            builder.Append(" = ");
            builder.Append(Phone_Fax);

            builder.Append(", ");
            builder.Append(nameof(Email_Work));
            builder.Append(" = ");
            builder.Append(Email_Work);

            builder.Append(", ");
            builder.Append(nameof(AccountNumber));
            builder.Append(" = ");
            builder.Append(AccountNumber);

            builder.Append(", ");
            builder.Append(nameof(Notes));
            builder.Append(" = ");
            builder.Append(Notes);            

            // Returns true in every case because fields are always written, and this lets ToString
            // add its trailing space.
            return true;
        }
    }
}
