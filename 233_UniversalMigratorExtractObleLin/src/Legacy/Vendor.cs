/*
 * Holds one vendor row from a legacy database, with Id and audit fields inherited from
 * AuditRecord<long>. ListAsync hands the static Parser and the Sql.Vendor query to
 * LegacyParser.ListAsync, which returns vendors as an async stream. Parser maps each row's
 * columns, named by Sql.Vendor constants, onto the properties. The record writes its own ToString,
 * PrintMembers, GetHashCode and Equals, and each of these lists all 29 declared properties. A new
 * property has to be added to Parser and to all four members, or it is left out of printing,
 * hashing or equality.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ObleLin.Legacy
{
    /// <summary>
    /// The inherited Id and audit values are printed, hashed and compared through the base calls in
    /// PrintMembers, GetHashCode and Equals.
    /// </summary>
    record Vendor : AuditRecord<long>
    {
        /// <summary>
        /// Every property is required, so the compiler rejects any object initializer, Parser
        /// included, that leaves one unset. The non-nullable strings can still end up null, because
        /// Parser assigns them with the null-forgiving operator.
        /// </summary>
        public required string FullName { get; init; }
        public required string ReferenceCode { get; init; }
        public required bool IsActive { get; init; }
        public required string AttentionTo { get; init; }
        public required string Street_1 { get; init; }
        public required string Street_2 { get; init; }
        public required string Street_3 { get; init; }
        public required string Street_4 { get; init; }
        public required string City { get; init; }
        public required long? StateId { get; init; }
        public required string PostalCode { get; init; }
        public required string Country { get; init; }
        public required string Phone { get; init; }
        public required string Fax { get; init; }
        public required string Custom_AccountNumber { get; init; }
        public required string Custom_FEIN { get; init; }
        public required long? Custom_VendorTypeId { get; init; }
        public required long? Custom_CurrencyId { get; init; }
        public required long? Custom_TaxReturnTypeId { get; init; }
        public required long? Custom_ToeId { get; init; }
        public required long? Custom_DiscountDays { get; init; }
        public required long? Custom_PaymentDays { get; init; }
        public required decimal? Custom_DiscountPercent { get; init; }
        /// <summary>
        /// These flags are plain bools read by TryParseBool, with no DefaultIsNull step and no null
        /// state.
        /// </summary>
        public required bool Custom_Print1Check { get; init; }
        public required bool Custom_RemitToVendor { get; init; }
        public required bool Custom_EINUsed { get; init; }
        public required bool Custom_W9 { get; init; }
        public required long? KeyFieldId { get; init; }
        public required long? EmployeeId { get; init; }

        #region Debugging
        /// <summary>
        /// Appends FullName to the Data part of the builder returned by the base implementation.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(FullName);
        #endregion

        /// <summary>
        /// Builds one Vendor from the current row. Column names come from Sql.Vendor, so a renamed
        /// legacy column is changed there and not here. The audit columns go through the shared
        /// extensions, with the Sql.Vendor names replacing their default column names.
        /// </summary>
        private static Vendor Parser(DataReaderParserContext Context) => new()
        {
            Id = Context.TryParseLong(Sql.Vendor.Id),
            IsActive = Context.IsActive(Sql.Vendor.IsActive),
            FullName = Context.TryParseString(Sql.Vendor.FullName)!,
            ReferenceCode = Context.TryParseString(Sql.Vendor.ReferenceCode)!,
            AttentionTo = Context.TryParseString(Sql.Vendor.AttentionTo)!,
            Street_1 = Context.TryParseString(Sql.Vendor.Street_1)!,
            Street_2 = Context.TryParseString(Sql.Vendor.Street_2)!,
            Street_3 = Context.TryParseString(Sql.Vendor.Street_3)!,
            Street_4 = Context.TryParseString(Sql.Vendor.Street_4)!,
            City = Context.TryParseString(Sql.Vendor.City)!,
            PostalCode = Context.TryParseString(Sql.Vendor.PostalCode)!,
            Country = Context.TryParseString(Sql.Vendor.Country)!,
            Phone = Context.TryParseString(Sql.Vendor.Phone)!,
            Fax = Context.TryParseString(Sql.Vendor.Fax)!,
            Custom_AccountNumber = Context.TryParseString(Sql.Vendor.Custom_AccountNumber)!,
            Custom_FEIN = Context.TryParseString(Sql.Vendor.Custom_FEIN)!,
            StateId = Context.TryParseLong(Sql.Vendor.StateId).DefaultIsNull(),
            Custom_VendorTypeId = Context.TryParseLong(Sql.Vendor.Custom_VendorTypeId).DefaultIsNull(),
            EmployeeId = Context.TryParseLong(Sql.Vendor.EmployeeId).DefaultIsNull(),
            KeyFieldId = Context.TryParseLong(Sql.Vendor.KeyFieldId).DefaultIsNull(),
            Custom_DiscountDays = Context.TryParseLong(Sql.Vendor.Custom_DiscountDays).DefaultIsNull(),
            Custom_PaymentDays = Context.TryParseLong(Sql.Vendor.Custom_PaymentDays).DefaultIsNull(),
            Custom_TaxReturnTypeId = Context.TryParseLong(Sql.Vendor.Custom_TaxReturnTypeId).DefaultIsNull(),
            Custom_CurrencyId = Context.TryParseLong(Sql.Vendor.Custom_CurrencyId).DefaultIsNull(),
            Custom_ToeId = Context.TryParseLong(Sql.Vendor.Custom_ToeId).DefaultIsNull(),
            Custom_Print1Check = Context.TryParseBool(Sql.Vendor.Custom_Print1Check),
            Custom_RemitToVendor = Context.TryParseBool(Sql.Vendor.Custom_RemitToVendor),
            Custom_EINUsed = Context.TryParseBool(Sql.Vendor.Custom_EINUsed),
            Custom_W9 = Context.TryParseBool(Sql.Vendor.Custom_W9),
            Custom_DiscountPercent = Context.TryParseDecimal(Sql.Vendor.Custom_DiscountPercent).DefaultIsNull(),
            Created_At = Context.Created_At(Sql.Vendor.Created_At),
            Created_By_Login = Context.Created_By(Sql.Vendor.Created_By),
            Updated_At = Context.Updated_At(Sql.Vendor.Updated_At),
            Updated_By_Login = Context.Updated_By(Sql.Vendor.Updated_By),
        };


        /// <summary>
        /// Returns the stream from LegacyParser.ListAsync as it is, passing along the connection
        /// settings, Parser, the query and the unchanged cancellation token.
        /// </summary>
        public static IAsyncEnumerable<Vendor> ListAsync(
            string ConnectionString, DatabaseConnectionType ConnectionType,
            CancellationToken Token = default)
        {
            // The columns this query returns must carry the Sql.Vendor names that Parser reads.
            var sql = Sql.Vendor.Query;

            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
        }

        #region Operators
        /// <summary>
        /// Wraps the PrintMembers output in braces with no type name in front, for example "{ ...,
        /// FullName = X, ReferenceCode = Y, ... }". PrintMembers here always returns true, so the
        /// space before the closing brace is always written.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new();

            builder.Append("{ ");
            if (PrintMembers(builder))
                builder.Append(' ');
            builder.Append('}');

            return builder.ToString();
        }

        /// <summary>
        /// Writes the base members first and adds the ", " separator only when the base reports
        /// that it wrote something. It then writes each vendor property as "Name = value" in
        /// declaration order. A null string or null nullable value appends nothing, so a missing
        /// city prints as "City = ,".
        /// </summary>
        protected override bool PrintMembers(StringBuilder builder)
        {
            if (base.PrintMembers(builder))
                builder.Append(", ");

            builder.Append("FullName = "); builder.Append(FullName);
            builder.Append(", ReferenceCode = "); builder.Append(ReferenceCode);
            builder.Append(", IsActive = "); builder.Append(IsActive);
            builder.Append(", AttentionTo = "); builder.Append(AttentionTo);
            builder.Append(", Street_1 = "); builder.Append(Street_1);
            builder.Append(", Street_2 = "); builder.Append(Street_2);
            builder.Append(", Street_3 = "); builder.Append(Street_3);
            builder.Append(", Street_4 = "); builder.Append(Street_4);
            builder.Append(", City = "); builder.Append(City);
            builder.Append(", StateId = "); builder.Append(StateId);
            builder.Append(", PostalCode = "); builder.Append(PostalCode);
            builder.Append(", Country = "); builder.Append(Country);
            builder.Append(", Phone = "); builder.Append(Phone);
            builder.Append(", Fax = "); builder.Append(Fax);
            builder.Append(", Custom_AccountNumber = "); builder.Append(Custom_AccountNumber);
            builder.Append(", Custom_FEIN = "); builder.Append(Custom_FEIN);
            builder.Append(", Custom_VendorTypeId = "); builder.Append(Custom_VendorTypeId);
            builder.Append(", Custom_CurrencyId = "); builder.Append(Custom_CurrencyId);
            builder.Append(", Custom_TaxReturnTypeId = "); builder.Append(Custom_TaxReturnTypeId);
            builder.Append(", Custom_ToeId = "); builder.Append(Custom_ToeId);
            builder.Append(", Custom_DiscountDays = "); builder.Append(Custom_DiscountDays);
            builder.Append(", Custom_PaymentDays = "); builder.Append(Custom_PaymentDays);
            builder.Append(", Custom_DiscountPercent = "); builder.Append(Custom_DiscountPercent);
            builder.Append(", Custom_Print1Check = "); builder.Append(Custom_Print1Check);
            builder.Append(", Custom_RemitToVendor = "); builder.Append(Custom_RemitToVendor);
            builder.Append(", Custom_EINUsed = "); builder.Append(Custom_EINUsed);
            builder.Append(", Custom_W9 = "); builder.Append(Custom_W9);
            builder.Append(", KeyFieldId = "); builder.Append(KeyFieldId);
            builder.Append(", EmployeeId = "); builder.Append(EmployeeId);

            // Always true, because the vendor properties are written on every call.
            return true;
        }

        /// <summary>
        /// Starts from the base hash. For each property in turn, it multiplies the running code by
        /// -1521134295 and adds that property's hash; in the default unchecked context, overflow
        /// wraps around instead of throwing. Null strings and null nullable values contribute 0.
        /// Every property hashed here must also be compared in Equals, or two equal vendors could
        /// get different hash codes.
        /// </summary>
        public override int GetHashCode()
        {
            int code = base.GetHashCode();

            code = code * -1521134295 + EqualityComparer<string>.Default.GetHashCode(FullName);
            code = code * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ReferenceCode);
            code = code * -1521134295 + IsActive.GetHashCode();
            code = code * -1521134295 + EqualityComparer<string>.Default.GetHashCode(AttentionTo);
            code = code * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Street_1);
            code = code * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Street_2);
            code = code * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Street_3);
            code = code * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Street_4);
            code = code * -1521134295 + EqualityComparer<string>.Default.GetHashCode(City);
            code = code * -1521134295 + StateId.GetHashCode();
            code = code * -1521134295 + EqualityComparer<string>.Default.GetHashCode(PostalCode);
            code = code * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Country);
            code = code * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Phone);
            code = code * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Fax);
            code = code * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Custom_AccountNumber);
            code = code * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Custom_FEIN);
            code = code * -1521134295 + Custom_VendorTypeId.GetHashCode();
            code = code * -1521134295 + Custom_CurrencyId.GetHashCode();
            code = code * -1521134295 + Custom_TaxReturnTypeId.GetHashCode();
            code = code * -1521134295 + Custom_ToeId.GetHashCode();
            code = code * -1521134295 + Custom_DiscountDays.GetHashCode();
            code = code * -1521134295 + Custom_PaymentDays.GetHashCode();
            code = code * -1521134295 + Custom_DiscountPercent.GetHashCode();
            code = code * -1521134295 + Custom_Print1Check.GetHashCode();
            code = code * -1521134295 + Custom_RemitToVendor.GetHashCode();
            code = code * -1521134295 + Custom_EINUsed.GetHashCode();
            code = code * -1521134295 + Custom_W9.GetHashCode();
            code = code * -1521134295 + KeyFieldId.GetHashCode();
            code = code * -1521134295 + EmployeeId.GetHashCode();

            return code;
        }

        /// <summary>
        /// A null other is never equal. Otherwise the base comparison must pass before the vendor
        /// properties are checked, and the check stops at the first mismatch. Strings compare
        /// ordinally and case-sensitively, so "Main St" and "MAIN ST" differ. Two null nullable
        /// values count as equal, but null against a value does not. Decimals compare by numeric
        /// value, so 5.0 and 5.00 match.
        /// </summary>
        public virtual bool Equals(Vendor? other) => other is not null
            && base.Equals(other)
            && FullName == other.FullName
            && ReferenceCode == other.ReferenceCode
            && IsActive == other.IsActive
            && AttentionTo == other.AttentionTo
            && Street_1 == other.Street_1
            && Street_2 == other.Street_2
            && Street_3 == other.Street_3
            && Street_4 == other.Street_4
            && City == other.City
            && StateId == other.StateId
            && PostalCode == other.PostalCode
            && Country == other.Country
            && Phone == other.Phone
            && Fax == other.Fax
            && Custom_AccountNumber == other.Custom_AccountNumber
            && Custom_FEIN == other.Custom_FEIN
            && Custom_VendorTypeId == other.Custom_VendorTypeId
            && Custom_CurrencyId == other.Custom_CurrencyId
            && Custom_TaxReturnTypeId == other.Custom_TaxReturnTypeId
            && Custom_ToeId == other.Custom_ToeId
            && Custom_DiscountDays == other.Custom_DiscountDays
            && Custom_PaymentDays == other.Custom_PaymentDays
            && Custom_DiscountPercent == other.Custom_DiscountPercent
            && Custom_Print1Check == other.Custom_Print1Check
            && Custom_RemitToVendor == other.Custom_RemitToVendor
            && Custom_EINUsed == other.Custom_EINUsed
            && Custom_W9 == other.Custom_W9
            && KeyFieldId == other.KeyFieldId
            && EmployeeId == other.EmployeeId;
        #endregion
    }
}
