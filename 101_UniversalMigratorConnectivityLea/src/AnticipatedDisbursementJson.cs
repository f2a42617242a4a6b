/*
 * Models one anticipated-disbursement row as an immutable record that System.Text.Json can read
 * and write, with its key carried in the inherited Id. The record's value members are written out
 * by hand: ToString and PrintMembers give the text form, GetHashCode and Equals compare every
 * property after the base part, and the protected copy constructor supports `with` expressions.
 * These four members each list the properties in the same order. A property added to the record
 * must be added to all four, or it will be ignored by printing, equality, hashing or copying.
 */
using System.Text.Json;
using System.Text;
using System;
using UniversalMigrator;
using System;
using System.Text;
using System.Text.Json.Serialization;
using System.Collections.Generic;
namespace UniversalMigrator.Connectivity.LeapDesktop
{
    /// <summary>
    /// JSON keys other than the Id match the C# property names, because no other property has a
    /// JsonPropertyName attribute. Values are set through init accessors only, so a changed copy is
    /// made with a `with` expression rather than by mutation.
    /// </summary>
    public record AnticipatedDisbursementJson : JsonRecord<string>
    {
        /// <summary>
        /// Reports this record's own type to the equality checks. A record derived from this one
        /// must override it again to report its own type.
        /// </summary>
        protected override Type EqualityContract => typeof(AnticipatedDisbursementJson);

        /// <summary>
        /// Maps the JSON key "AnticipatedDisbursementsGUID" onto the base Id. The getter and init
        /// accessor only forward to the base, so the base class still owns the value.
        /// </summary>
        [JsonPropertyName("AnticipatedDisbursementsGUID")]
        public override string? Id
        {
            get => base.Id;
            init => base.Id = value;
        }

        /// <summary>
        /// This is a non-nullable DateTime. When the JSON leaves it out, it stays at
        /// default(DateTime), DateTime.MinValue, and does not become null.
        /// </summary>
        public DateTime TransactionDate
        {
            get;
            init;
        }

        public String? SupplierCardGUID
        {
            get;
            init;
        }

        public String? BillingDescription
        {
            get;
            init;
        }

        public Decimal? AmountIncTax
        {
            get;
            init;
        }

        public Decimal? AmountExTax
        {
            get;
            init;
        }

        public Decimal? AmountTax
        {
            get;
            init;
        }

        public String? TaxCodeGuid
        {
            get;
            init;
        }

        /// <summary>
        /// Non-nullable Int64 values such as BillingMode, PaymentMode and RowVersion read as 0 when
        /// missing from the JSON. Deleted reads as false.
        /// </summary>
        public Int64 BillingMode
        {
            get;
            init;
        }

        public Int64 PaymentMode
        {
            get;
            init;
        }

        public Boolean Deleted
        {
            get;
            init;
        }

        public Int64 RowVersion
        {
            get;
            init;
        }

        /// <summary>
        /// Kept as the raw string from the JSON, with no date parsing, unlike OfficePaymentCreated
        /// below.
        /// </summary>
        public String? DeletedDate
        {
            get;
            init;
        }

        public String? InvoiceItemGUID
        {
            get;
            init;
        }

        public Decimal? BalanceDue
        {
            get;
            init;
        }

        public String? PayTo
        {
            get;
            init;
        }

        public String? InvoiceNumber
        {
            get;
            init;
        }

        public String? OfficePaymentNumber
        {
            get;
            init;
        }

        public String? OfficePaymentGUID
        {
            get;
            init;
        }

        public String? PayToAddressee
        {
            get;
            init;
        }

        public String? PayToName
        {
            get;
            init;
        }

        public DateTime? OfficePaymentCreated
        {
            get;
            init;
        }

        /// <summary>
        /// Adds BillingDescription to whatever the base builder already put in its Data part. This
        /// extends the debugger display and leaves the base content in place.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
            .Data
            .Add(BillingDescription);
        /// <summary>
        /// Builds text of the form "AnticipatedDisbursementJson { ... }". PrintMembers always
        /// returns true here, so a space is always added before the closing brace.
        /// </summary>
        public override String ToString()
        {
            StringBuilder builder = new StringBuilder();

            builder.Append("AnticipatedDisbursementJson");
            builder.Append("\u0020");
            builder.Append('{');

            if (PrintMembers(builder))
            {
                builder.Append(' ');
            }

            builder.Append('}');

            return builder.ToString();
        }

        /// <summary>
        /// Writes the base members first, followed by "; " when the base reports it wrote
        /// something. After that come name = value pairs split by ", ", with no comma after the
        /// last one. Null strings and null nullable values add nothing after the "=".
        /// </summary>
        protected override Boolean PrintMembers(StringBuilder builder)
        {
            if (base.PrintMembers(builder))
            {
                builder.Append(";\u0020");
            }

            builder.Append("TransactionDate");
            builder.Append("\u0020=\u0020");
            // DateTime.ToString with no format uses the current culture, so this text differs from
            // machine to machine.
            builder.Append(TransactionDate.ToString());
            builder.Append(",\u0020");

            builder.Append("SupplierCardGUID");
            builder.Append("\u0020=\u0020");
            builder.Append(SupplierCardGUID);
            builder.Append(",\u0020");

            builder.Append("BillingDescription");
            builder.Append("\u0020=\u0020");
            builder.Append(BillingDescription);
            builder.Append(",\u0020");

            builder.Append("AmountIncTax");
            builder.Append("\u0020=\u0020");
            // Calling ToString on a null Decimal? returns an empty string, so a missing amount
            // appears as "AmountIncTax = ".
            builder.Append(AmountIncTax.ToString());
            builder.Append(",\u0020");

            builder.Append("AmountExTax");
            builder.Append("\u0020=\u0020");
            builder.Append(AmountExTax.ToString());
            builder.Append(",\u0020");

            builder.Append("AmountTax");
            builder.Append("\u0020=\u0020");
            builder.Append(AmountTax.ToString());
            builder.Append(",\u0020");

            builder.Append("TaxCodeGuid");
            builder.Append("\u0020=\u0020");
            builder.Append(TaxCodeGuid);
            builder.Append(",\u0020");

            builder.Append("BillingMode");
            builder.Append("\u0020=\u0020");
            builder.Append(BillingMode.ToString());
            builder.Append(",\u0020");

            builder.Append("PaymentMode");
            builder.Append("\u0020=\u0020");
            builder.Append(PaymentMode.ToString());
            builder.Append(",\u0020");

            builder.Append("Deleted");
            builder.Append("\u0020=\u0020");
            builder.Append(Deleted.ToString());
            builder.Append(",\u0020");

            builder.Append("RowVersion");
            builder.Append("\u0020=\u0020");
            builder.Append(RowVersion.ToString());
            builder.Append(",\u0020");

            builder.Append("DeletedDate");
            builder.Append("\u0020=\u0020");
            builder.Append(DeletedDate);
            builder.Append(",\u0020");

            builder.Append("InvoiceItemGUID");
            builder.Append("\u0020=\u0020");
            builder.Append(InvoiceItemGUID);
            builder.Append(",\u0020");

            builder.Append("BalanceDue");
            builder.Append("\u0020=\u0020");
            builder.Append(BalanceDue.ToString());
            builder.Append(",\u0020");

            builder.Append("PayTo");
            builder.Append("\u0020=\u0020");
            builder.Append(PayTo);
            builder.Append(",\u0020");

            builder.Append("InvoiceNumber");
            builder.Append("\u0020=\u0020");
            builder.Append(InvoiceNumber);
            builder.Append(",\u0020");

            builder.Append("OfficePaymentNumber");
            builder.Append("\u0020=\u0020");
            builder.Append(OfficePaymentNumber);
            builder.Append(",\u0020");

            builder.Append("OfficePaymentGUID");
            builder.Append("\u0020=\u0020");
            builder.Append(OfficePaymentGUID);
            builder.Append(",\u0020");

            builder.Append("PayToAddressee");
            builder.Append("\u0020=\u0020");
            builder.Append(PayToAddressee);
            builder.Append(",\u0020");

            builder.Append("PayToName");
            builder.Append("\u0020=\u0020");
            builder.Append(PayToName);
            builder.Append(",\u0020");

            builder.Append("OfficePaymentCreated");
            builder.Append("\u0020=\u0020");
            builder.Append(OfficePaymentCreated.ToString());

            // Returning true tells ToString, or a derived PrintMembers, that members were written,
            // so a separator is needed.
            return true;
        }

        /// <summary>
        /// Starts from the base hash, then for each property multiplies the running value by
        /// -1521134295 and adds that property's hash. The products overflow Int32 routinely, so
        /// this relies on unchecked arithmetic, which is the C# default. Decimal hashes ignore
        /// trailing zeros, so 10.0m and 10.00m hash alike. That keeps the hash consistent with
        /// Equals.
        /// </summary>
        public override Int32 GetHashCode() => ((((((((((((((((((((base.GetHashCode() * -1521134295 + EqualityComparer<DateTime>.Default.GetHashCode(TransactionDate)) * -1521134295 + EqualityComparer<String?>.Default.GetHashCode(SupplierCardGUID)) * -1521134295 + EqualityComparer<String?>.Default.GetHashCode(BillingDescription)) * -1521134295 + EqualityComparer<Decimal?>.Default.GetHashCode(AmountIncTax)) * -1521134295 + EqualityComparer<Decimal?>.Default.GetHashCode(AmountExTax)) * -1521134295 + EqualityComparer<Decimal?>.Default.GetHashCode(AmountTax)) * -1521134295 + EqualityComparer<String?>.Default.GetHashCode(TaxCodeGuid)) * -1521134295 + EqualityComparer<Int64>.Default.GetHashCode(BillingMode)) * -1521134295 + EqualityComparer<Int64>.Default.GetHashCode(PaymentMode)) * -1521134295 + EqualityComparer<Boolean>.Default.GetHashCode(Deleted)) * -1521134295 + EqualityComparer<Int64>.Default.GetHashCode(RowVersion)) * -1521134295 + EqualityComparer<String?>.Default.GetHashCode(DeletedDate)) * -1521134295 + EqualityComparer<String?>.Default.GetHashCode(InvoiceItemGUID)) * -1521134295 + EqualityComparer<Decimal?>.Default.GetHashCode(BalanceDue)) * -1521134295 + EqualityComparer<String?>.Default.GetHashCode(PayTo)) * -1521134295 + EqualityComparer<String?>.Default.GetHashCode(InvoiceNumber)) * -1521134295 + EqualityComparer<String?>.Default.GetHashCode(OfficePaymentNumber)) * -1521134295 + EqualityComparer<String?>.Default.GetHashCode(OfficePaymentGUID)) * -1521134295 + EqualityComparer<String?>.Default.GetHashCode(PayToAddressee)) * -1521134295 + EqualityComparer<String?>.Default.GetHashCode(PayToName)) * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(OfficePaymentCreated);

        /// <summary>
        /// Returns true at once for the same instance. Otherwise base.Equals must succeed before
        /// any property is compared, and other! assumes base.Equals has already returned false for
        /// null. Properties are then compared in declaration order, stopping at the first mismatch.
        /// Decimal equality is by value, so AmountTax 1.5m equals 1.50m.
        /// </summary>
        public virtual Boolean Equals(AnticipatedDisbursementJson? other) => ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<DateTime>.Default.Equals(TransactionDate, other!.TransactionDate) && EqualityComparer<String?>.Default.Equals(SupplierCardGUID, other.SupplierCardGUID) && EqualityComparer<String?>.Default.Equals(BillingDescription, other.BillingDescription) && EqualityComparer<Decimal?>.Default.Equals(AmountIncTax, other.AmountIncTax) && EqualityComparer<Decimal?>.Default.Equals(AmountExTax, other.AmountExTax) && EqualityComparer<Decimal?>.Default.Equals(AmountTax, other.AmountTax) && EqualityComparer<String?>.Default.Equals(TaxCodeGuid, other.TaxCodeGuid) && EqualityComparer<Int64>.Default.Equals(BillingMode, other.BillingMode) && EqualityComparer<Int64>.Default.Equals(PaymentMode, other.PaymentMode) && EqualityComparer<Boolean>.Default.Equals(Deleted, other.Deleted) && EqualityComparer<Int64>.Default.Equals(RowVersion, other.RowVersion) && EqualityComparer<String?>.Default.Equals(DeletedDate, other.DeletedDate) && EqualityComparer<String?>.Default.Equals(InvoiceItemGUID, other.InvoiceItemGUID) && EqualityComparer<Decimal?>.Default.Equals(BalanceDue, other.BalanceDue) && EqualityComparer<String?>.Default.Equals(PayTo, other.PayTo) && EqualityComparer<String?>.Default.Equals(InvoiceNumber, other.InvoiceNumber) && EqualityComparer<String?>.Default.Equals(OfficePaymentNumber, other.OfficePaymentNumber) && EqualityComparer<String?>.Default.Equals(OfficePaymentGUID, other.OfficePaymentGUID) && EqualityComparer<String?>.Default.Equals(PayToAddressee, other.PayToAddressee) && EqualityComparer<String?>.Default.Equals(PayToName, other.PayToName) && EqualityComparer<DateTime?>.Default.Equals(OfficePaymentCreated, other.OfficePaymentCreated));

        /// <summary>
        /// Used by `with` expressions to make the copy before the new init values are applied.
        /// base(original) copies the inherited Id. Strings are copied by reference, which is
        /// harmless because they are immutable.
        /// </summary>
        protected AnticipatedDisbursementJson(AnticipatedDisbursementJson original) : base(original)
        {
            TransactionDate = original.TransactionDate;
            SupplierCardGUID = original.SupplierCardGUID;
            BillingDescription = original.BillingDescription;
            AmountIncTax = original.AmountIncTax;
            AmountExTax = original.AmountExTax;
            AmountTax = original.AmountTax;
            TaxCodeGuid = original.TaxCodeGuid;
            BillingMode = original.BillingMode;
            PaymentMode = original.PaymentMode;
            Deleted = original.Deleted;
            RowVersion = original.RowVersion;
            DeletedDate = original.DeletedDate;
            InvoiceItemGUID = original.InvoiceItemGUID;
            BalanceDue = original.BalanceDue;
            PayTo = original.PayTo;
            InvoiceNumber = original.InvoiceNumber;
            OfficePaymentNumber = original.OfficePaymentNumber;
            OfficePaymentGUID = original.OfficePaymentGUID;
            PayToAddressee = original.PayToAddressee;
            PayToName = original.PayToName;
            OfficePaymentCreated = original.OfficePaymentCreated;
        }

        /// <summary>
        /// Lets System.Text.Json create an empty instance and then fill the init-only properties
        /// from the JSON.
        /// </summary>
        public AnticipatedDisbursementJson()
        {
        }
    }
}
