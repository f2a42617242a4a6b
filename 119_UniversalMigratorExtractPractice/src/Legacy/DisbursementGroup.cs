/*
 * Turns rows of the DisbursementGroup table into immutable DisbursementGroup records. ListAsync
 * hands a fixed SELECT and the static Parser to LegacyParser.ListAsync, and Parser maps each row's
 * named columns onto the properties and onto the audit fields inherited from AuditRecord.
 * ToString, PrintMembers, GetHashCode, Equals and the copy constructor are written out by hand,
 * and each covers the same nine properties. A property added to the record therefore has to be
 * added to all of them, as well as to the SELECT and to Parser.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

#pragma warning disable CS0086

namespace UniversalMigrator.Extract.PracticeEvolve.Legacy
{
    /// <summary>
    /// One disbursement group row, holding supplier details and a payment status. Equality and
    /// hashing also include whatever the base record contributes, through the base calls.
    /// </summary>
    internal record DisbursementGroup : AuditRecord<Int64>
    {
        public required DateTime Date { get; init; }

        public required DateTime? Due_At { get; init; }

        public required Int64? SupplierId { get; init; }

        public required String? ReferenceCode { get; init; }

        public required String? SupplierName { get; init; }

        public required String? SupplierAddress { get; init; }

        public required String? SupplierReference { get; init; }

        public required PaymentStatusKind PaymentStatus { get; init; }

        public required String? Comment { get; init; }

        /// <summary>
        /// Adds nothing of its own, so the debugger shows only what the AuditRecord base puts into
        /// the builder.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder);
        }

        /// <summary>
        /// Row-mapping delegate handed to LegacyParser.ListAsync. Columns are read by name, so
        /// every name used here must appear in the SQL of ListAsync. Database names differ from
        /// property names: Date_ feeds Date and DueOn feeds Due_At. The trailing ! only silences
        /// nullable warnings and performs no check at runtime.
        /// </summary>
        static DisbursementGroup Parser(DataReaderParserContext Context)
        {
            var DataGridDisbursementGroupID = Context.TryParseLong("Id");

            // PaymentStatus_Id is a numeric column, turned into a PaymentStatusKind by
            // PaymentStatusKinds.Parse. Supplier_Id goes through DefaultIsNull(0) before landing
            // in the nullable SupplierId. The audit fields come from Context helpers that take no
            // column name.
            return new DisbursementGroup
            {
                Id = DataGridDisbursementGroupID,
                Date = Context.TryParseDateTime("Date_")!,
                Due_At = Context.TryParseDateTime("DueOn").OldIsNull(null),
                ReferenceCode = Context.TryParseString("ReferenceCode")!,
                Comment = Context.TryParseString("Comment")!,
                PaymentStatus = PaymentStatusKinds.Parse(Context.TryParseLong("PaymentStatus_Id"))!,
                SupplierId = Context.TryParseLong("Supplier_Id").DefaultIsNull(0),
                SupplierName = Context.TryParseString("SupplierName")!,
                SupplierAddress = Context.TryParseString("SupplierAddress")!,
                SupplierReference = Context.TryParseString("SupplierReference")!,

                UniqueId = Context.UniqueId(),
                Created_At = Context.CreatedOn(),
                Updated_At = Context.LastUpdatedOn(),
                Created_By_UserName = Context.CreatedBy(),
                Updated_By_UserName = Context.LastUpdatedBy(),
            };
        }

        public static IAsyncEnumerable<DisbursementGroup> ListAsync(
            string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            // There is no WHERE or ORDER BY, so every row of the table is read, in whatever order
            // the database returns them. The backtick-quoted names must match the strings that
            // Parser reads.
            const String SQL = "SELECT `Id`, `Date_`, `DueOn`, `ReferenceCode`, `Comment`, `PaymentStatus_Id`, `Supplier_Id`, `SupplierName`, `SupplierAddress`, `SupplierReference`, `UniqueId`, `CreatedOn`, `CreatedBy`, `LastUpdatedOn`, `LastUpdatedBy` FROM `DisbursementGroup`";

            return LegacyParser.ListAsync<DisbursementGroup>(ConnectionString, ConnectionType, Parser, SQL, Token);
        }

        /// <summary>
        /// Produces the usual record form: the full type name followed by " { ", the members, and "
        /// }", e.g. "...Legacy.DisbursementGroup { ..., Date = ..., Comment = ... }".
        /// </summary>
        public override String ToString()
        {
            var Builder = new StringBuilder();

            Builder.Append(typeof(DisbursementGroup).FullName);
            Builder.Append(" { ");

            // PrintMembers here always returns true, so a space always precedes the closing brace.
            if (PrintMembers(Builder))
            {
                Builder.Append(' ');
            }

            Builder.Append('}');
            return Builder.ToString();
        }

        protected override Boolean PrintMembers(StringBuilder builder)
        {
            // A true result means the base wrote members, so a comma separates them from Date;
            // otherwise Date starts the list.
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }

            builder.Append($"{nameof(Date)} = ");
            builder.Append(Date.ToString());
            builder.Append($", {nameof(Due_At)} = ");
            // A null Due_At or SupplierId prints as an empty string, since Nullable<T>.ToString
            // returns an empty string when there is no value.
            builder.Append(Due_At.ToString());
            builder.Append($", {nameof(SupplierId)} = ");
            builder.Append(SupplierId.ToString());
            builder.Append($", {nameof(ReferenceCode)} = ");
            // Strings are appended directly, and a null one appends nothing, leaving text such as
            // "ReferenceCode = , SupplierName = ".
            builder.Append(ReferenceCode);
            builder.Append($", {nameof(SupplierName)} = ");
            builder.Append(SupplierName);
            builder.Append($", {nameof(SupplierAddress)} = ");
            builder.Append(SupplierAddress);
            builder.Append($", {nameof(SupplierReference)} = ");
            builder.Append(SupplierReference);
            builder.Append($", {nameof(PaymentStatus)} = ");
            builder.Append(PaymentStatus.ToString());
            builder.Append($", {nameof(Comment)} = ");
            builder.Append(Comment);

            return true;
        }

        public override Int32 GetHashCode()
        {
            // Starts from the base hash and folds in each property in declaration order as hash =
            // hash * -1521134295 + propertyHash. The multiply wraps on overflow in the default
            // unchecked context. For example, a base hash of 1 becomes -1521134295 + hash(Date)
            // after the first step. A null property contributes 0.
            int HashCode = base.GetHashCode();

            HashCode = HashCode * -1521134295 + EqualityComparer<DateTime>.Default.GetHashCode(this.Date);
            HashCode = HashCode * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(this.Due_At);
            HashCode = HashCode * -1521134295 + EqualityComparer<Int64?>.Default.GetHashCode(this.SupplierId);
            HashCode = HashCode * -1521134295 + EqualityComparer<String?>.Default.GetHashCode(this.ReferenceCode);
            HashCode = HashCode * -1521134295 + EqualityComparer<String?>.Default.GetHashCode(this.SupplierName);
            HashCode = HashCode * -1521134295 + EqualityComparer<String?>.Default.GetHashCode(this.SupplierAddress);
            HashCode = HashCode * -1521134295 + EqualityComparer<String?>.Default.GetHashCode(this.SupplierReference);
            HashCode = HashCode * -1521134295 + EqualityComparer<PaymentStatusKind>.Default.GetHashCode(this.PaymentStatus);
            HashCode = HashCode * -1521134295 + EqualityComparer<String?>.Default.GetHashCode(this.Comment);

            return HashCode;
        }

        public virtual Boolean Equals(DisbursementGroup? other)
        {
            // && binds tighter than ||, so this is true either for the same instance, or when
            // base.Equals holds and all nine properties match. Strings compare by ordinal value,
            // and a null equals only a null.
            return ReferenceEquals(this, other)
                || base.Equals(other)
                && EqualityComparer<DateTime>.Default.Equals(this.Date, other.Date)
                && EqualityComparer<DateTime?>.Default.Equals(this.Due_At, other.Due_At)
                && EqualityComparer<Int64?>.Default.Equals(this.SupplierId, other.SupplierId)
                && EqualityComparer<String?>.Default.Equals(this.ReferenceCode, other.ReferenceCode)
                && EqualityComparer<String?>.Default.Equals(this.SupplierName, other.SupplierName)
                && EqualityComparer<String?>.Default.Equals(this.SupplierAddress, other.SupplierAddress)
                && EqualityComparer<String?>.Default.Equals(this.SupplierReference, other.SupplierReference)
                && EqualityComparer<PaymentStatusKind>.Default.Equals(this.PaymentStatus, other.PaymentStatus)
                && EqualityComparer<String?>.Default.Equals(this.Comment, other.Comment);
        }

        /// <summary>
        /// [SetsRequiredMembers] lets the compiler-generated clone behind with expressions call
        /// this constructor without an initializer that sets each required property. It copies the
        /// nine properties after the base copy constructor has run.
        /// </summary>
        [SetsRequiredMembers]
        protected DisbursementGroup(DisbursementGroup original) : base(original)
        {
            Date = original.Date;
            Due_At = original.Due_At;
            SupplierId = original.SupplierId;
            ReferenceCode = original.ReferenceCode;
            SupplierName = original.SupplierName;
            SupplierAddress = original.SupplierAddress;
            SupplierReference = original.SupplierReference;
            PaymentStatus = original.PaymentStatus;
            Comment = original.Comment;
        }

        /// <summary>
        /// Declaring the copy constructor removes the implicit parameterless one, so this empty
        /// constructor keeps new DisbursementGroup { ... } in Parser compiling.
        /// </summary>
        public DisbursementGroup()
        {
        }
    }
}
