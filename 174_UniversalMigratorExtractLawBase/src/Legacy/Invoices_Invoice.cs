/*
 * Holds one invoice row from the legacy database as an immutable record, and streams such rows by
 * running "Legacy_Invoices_Invoice" through the shared ListAsync helper with this type's Parser,
 * which reads each column by name. Equals, GetHashCode, PrintMembers and the copy constructor all
 * walk the same eight stored properties. A new property therefore has to be added to each of them
 * and to Parser.
 */
namespace UniversalMigrator.Extract.LawBase.Legacy
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Immutable;
    using static UniversalMigrator.Storage.Legacy.LegacyParser;
    using static System.Data.IDataReaderParserContextExtensionsSafe;
    
    internal record Invoices_Invoice : UniversalMigrator.Storage.Legacy.LegacyRecord<long>
    {
        /// <summary>
        /// Ties record equality to this exact type, so an invoice never equals a record of another
        /// type that has matching fields.
        /// </summary>
        protected override System.Type EqualityContract { get {
            return typeof(Invoices_Invoice);
        } }
        
        public long Page0_Serial { get; init; }
        public long Matter_Id { get; init; }
        public string Display_Number { get; init; } = "";
        public decimal Total { get; init; }
        public decimal Paid { get; init; }
        public decimal Outstanding { get; init; }
        /// <summary>
        /// DateTimeOffset keeps the offset read from the column. Equality and hashing compare the
        /// instant, so 10:00 +02:00 equals 08:00 +00:00, while ToString still prints the two
        /// offsets differently.
        /// </summary>
        public DateTimeOffset Created_At { get; init; }
        public DateTimeOffset Due_At { get; init; }
        
        /// <summary>
        /// Shows Total and Outstanding as labelled text, for example "Total: 120.50" in the data
        /// part and "Outstanding: 20.50" as the postfix.
        /// </summary>
        public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder).Data.Add($"Total: {this.Total}").Postfix.Add($"Outstanding: {this.Outstanding}");
        }
        
        /// <summary>
        /// Display_Number is read with throwOnNull: true, unlike the numeric and date columns. Id
        /// is assigned here although it belongs to the base record.
        /// </summary>
        private static Invoices_Invoice Parser(System.Data.DataReaderParserContext Context)
        {
            return new Invoices_Invoice
            {
                Page0_Serial = Context.TryParseLong("Page0_Serial"),
                Id = Context.TryParseLong("Id"),
                Matter_Id = Context.TryParseLong("Matter_Id"),
                Display_Number = Context.TryParseString("Display_Number", throwOnNull: true),
                Total = Context.TryParseDecimal("Total"),
                Paid = Context.TryParseDecimal("Paid"),
                Outstanding = Context.TryParseDecimal("Outstanding"),
                Created_At = Context.TryParseDateTimeOffset("Created_At"),
                Due_At = Context.TryParseDateTimeOffset("Due_At")
            };
        }
        
        /// <summary>
        /// Passes the connection details, this type's Parser and the command name to the shared
        /// ListAsync helper, with Token passed on for cancellation.
        /// </summary>
        public static System.Collections.Generic.IAsyncEnumerable<Invoices_Invoice> ListAsync(string ConnectionString, UniversalMigrator.Storage.DatabaseConnectionType ConnectionType, System.Threading.CancellationToken Token = default)
        {
            string Command = "Legacy_Invoices_Invoice";
            return ListAsync<Invoices_Invoice>(ConnectionString, ConnectionType, Parser, Command, Token);
        }
        
        public override string ToString()
        {
            System.Text.StringBuilder Builder = new System.Text.StringBuilder();
            Builder.Append("Invoices_Invoice");
            Builder.Append(" { ");
            if (PrintMembers(Builder))
            {
                Builder.Append(" ");
            }
            Builder.Append("}");
            return Builder.ToString();
        }
        
        /// <summary>
        /// Writes a comma only if the base printed something, then each stored property in
        /// declaration order. It always returns true, so ToString adds a space before the closing
        /// brace.
        /// </summary>
        protected override bool PrintMembers(System.Text.StringBuilder builder)
        {
            if (base.PrintMembers(builder)) {
                builder.Append(", ");
            }
            builder.Append("Page0_Serial = ");
            builder.Append(this.Page0_Serial.ToString());
            builder.Append(", Matter_Id = ");
            builder.Append(this.Matter_Id.ToString());
            builder.Append(", Display_Number = ");
            builder.Append(this.Display_Number);
            builder.Append(", Total = ");
            builder.Append(this.Total.ToString());
            builder.Append(", Paid = ");
            builder.Append(this.Paid.ToString());
            builder.Append(", Outstanding = ");
            builder.Append(this.Outstanding.ToString());
            builder.Append(", Created_At = ");
            builder.Append(this.Created_At.ToString());
            builder.Append(", Due_At = ");
            builder.Append(this.Due_At.ToString());
            return true;
        }
        
        /// <summary>
        /// Combines the base hash with each field that Equals checks, in the same order,
        /// multiplying by -1521134295 at each step. Decimal and DateTimeOffset hashes follow their
        /// equality rules, so 5.0m and 5.00m hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return (((((((base.GetHashCode() * -1521134295 + System.Collections.Generic.EqualityComparer<long>.Default.GetHashCode(this.Page0_Serial)) * -1521134295 + System.Collections.Generic.EqualityComparer<long>.Default.GetHashCode(this.Matter_Id)) * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this.Display_Number)) * -1521134295 + System.Collections.Generic.EqualityComparer<decimal>.Default.GetHashCode(this.Total)) * -1521134295 + System.Collections.Generic.EqualityComparer<decimal>.Default.GetHashCode(this.Paid)) * -1521134295 + System.Collections.Generic.EqualityComparer<decimal>.Default.GetHashCode(this.Outstanding)) * -1521134295 + System.Collections.Generic.EqualityComparer<DateTimeOffset>.Default.GetHashCode(this.Created_At)) * -1521134295 + System.Collections.Generic.EqualityComparer<DateTimeOffset>.Default.GetHashCode(this.Due_At);
        }
        
        /// <summary>
        /// Short-circuits on the same reference. Otherwise the base equality must hold and all
        /// eight stored fields must match, with Display_Number compared ordinally.
        /// </summary>
        public virtual bool Equals(Invoices_Invoice other)
        {
            return (object)this == (object)other || base.Equals((UniversalMigrator.Storage.Legacy.LegacyRecord<long>)other)
            && System.Collections.Generic.EqualityComparer<long>.Default.Equals(this.Page0_Serial, other.Page0_Serial)
            && System.Collections.Generic.EqualityComparer<long>.Default.Equals(this.Matter_Id, other.Matter_Id)
            && System.Collections.Generic.EqualityComparer<string>.Default.Equals(this.Display_Number, other.Display_Number)
            && System.Collections.Generic.EqualityComparer<decimal>.Default.Equals(this.Total, other.Total)
            && System.Collections.Generic.EqualityComparer<decimal>.Default.Equals(this.Paid, other.Paid)
            && System.Collections.Generic.EqualityComparer<decimal>.Default.Equals(this.Outstanding, other.Outstanding)
            && System.Collections.Generic.EqualityComparer<DateTimeOffset>.Default.Equals(this.Created_At, other.Created_At)
            && System.Collections.Generic.EqualityComparer<DateTimeOffset>.Default.Equals(this.Due_At, other.Due_At);
        }
        
        /// <summary>
        /// Copy constructor behind with-expressions: it copies the base part, then each stored
        /// property. A property missing here would reset to its default in copies.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
        protected Invoices_Invoice(Invoices_Invoice original)
            : base(original)
        {
            Page0_Serial = original.Page0_Serial;
            Matter_Id = original.Matter_Id;
            Display_Number = original.Display_Number;
            Total = original.Total;
            Paid = original.Paid;
            Outstanding = original.Outstanding;
            Created_At = original.Created_At;
            Due_At = original.Due_At;
        }
        
        /// <summary>
        /// Needed by the object initializer in Parser.
        /// </summary>
        public Invoices_Invoice()
            : base()
        {
        }
    }
}
