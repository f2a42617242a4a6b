/*
 * Reads every row of the DocumentPacket table into immutable DocumentPacket records, each tying a
 * subject, description and location to an optional client and matter. ListAsync gives
 * LegacyParser.ListAsync a fixed SELECT and the static Parser, which maps each row by column name
 * and fills the audit fields from the context. ToString, PrintMembers, GetHashCode, Equals and the
 * copy constructor are written out by hand over the same seven properties. A new property must be
 * added to each of them, as well as to the SELECT and to Parser.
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
    internal record DocumentPacket : AuditRecord<Int64>
    {
        public required Boolean IsDeleted { get; init; }

        public required Int64? ClientId { get; init; }

        public required Int64? MatterId { get; init; }

        public required String? ReferenceCode { get; init; }

        public required String? Subject { get; init; }

        public required String? Description { get; init; }

        public required String? Location { get; init; }

        /// <summary>
        /// Appends Subject to the data section of the base display, so packets can be told apart in
        /// the debugger.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);
        }

        /// <summary>
        /// IsDeleted comes from Context.IsDeleted() rather than from a named TryParse call, even
        /// though the SELECT still lists the IsDeleted column. Client_Id and Matter_Id both go
        /// through DefaultIsNull(0) before being stored in the nullable ids. Every other column
        /// name read here must match the SQL in ListAsync.
        /// </summary>
        static DocumentPacket Parser(DataReaderParserContext Context)
        {
            var DataGridDocumentPacketID = Context.TryParseLong("Id");

            return new DocumentPacket
            {
                Id = DataGridDocumentPacketID,
                IsDeleted = Context.IsDeleted(),
                ClientId = Context.TryParseLong("Client_Id").DefaultIsNull(0),
                MatterId = Context.TryParseLong("Matter_Id").DefaultIsNull(0),
                ReferenceCode = Context.TryParseString("ReferenceCode")!,
                Subject = Context.TryParseString("Subject")!,
                Description = Context.TryParseString("Description")!,
                Location = Context.TryParseString("Location")!,

                UniqueId = Context.UniqueId(),
                Created_At = Context.CreatedOn(),
                Updated_At = Context.LastUpdatedOn(),
                Created_By_UserName = Context.CreatedBy(),
                Updated_By_UserName = Context.LastUpdatedBy(),
            };
        }

        public static IAsyncEnumerable<DocumentPacket> ListAsync(
            string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            // Deleted rows are not filtered out, since there is no WHERE clause; IsDeleted travels
            // with each record instead. Row order is whatever the database returns.
            const String SQL = "SELECT `Id`, `IsDeleted`, `Client_Id`, `Matter_Id`, `ReferenceCode`, `Subject`, `Description`, `Location`, `UniqueId`, `CreatedOn`, `CreatedBy`, `LastUpdatedOn`, `LastUpdatedBy` FROM `DocumentPacket`";

            return LegacyParser.ListAsync<DocumentPacket>(ConnectionString, ConnectionType, Parser, SQL, Token);
        }

        public override String ToString()
        {
            var Builder = new StringBuilder();

            Builder.Append(typeof(DocumentPacket).FullName);
            Builder.Append(" { ");

            // PrintMembers always returns true, so a space is always written before the closing
            // brace.
            if (PrintMembers(Builder))
            {
                Builder.Append(' ');
            }

            Builder.Append('}');
            return Builder.ToString();
        }

        protected override Boolean PrintMembers(StringBuilder builder)
        {
            // A comma is added only when the base printed members ahead of IsDeleted.
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }

            builder.Append($"{nameof(IsDeleted)} = ");
            builder.Append(IsDeleted.ToString());
            builder.Append($", {nameof(ClientId)} = ");
            // A null ClientId or MatterId prints as nothing after "= ", and so does a null string
            // property.
            builder.Append(ClientId.ToString());
            builder.Append($", {nameof(MatterId)} = ");
            builder.Append(MatterId.ToString());
            builder.Append($", {nameof(ReferenceCode)} = ");
            builder.Append(ReferenceCode);
            builder.Append($", {nameof(Subject)} = ");
            builder.Append(Subject);
            builder.Append($", {nameof(Description)} = ");
            builder.Append(Description);
            builder.Append($", {nameof(Location)} = ");
            builder.Append(Location);

            return true;
        }

        public override Int32 GetHashCode()
        {
            // Uses the same fold as the other records: each step computes hash * -1521134295 +
            // propertyHash, wrapping on overflow. IsDeleted adds 1 for true and 0 for false, and
            // null properties add 0.
            int HashCode = base.GetHashCode();

            HashCode = HashCode * -1521134295 + EqualityComparer<Boolean>.Default.GetHashCode(this.IsDeleted);
            HashCode = HashCode * -1521134295 + EqualityComparer<Int64?>.Default.GetHashCode(this.ClientId);
            HashCode = HashCode * -1521134295 + EqualityComparer<Int64?>.Default.GetHashCode(this.MatterId);
            HashCode = HashCode * -1521134295 + EqualityComparer<String?>.Default.GetHashCode(this.ReferenceCode);
            HashCode = HashCode * -1521134295 + EqualityComparer<String?>.Default.GetHashCode(this.Subject);
            HashCode = HashCode * -1521134295 + EqualityComparer<String?>.Default.GetHashCode(this.Description);
            HashCode = HashCode * -1521134295 + EqualityComparer<String?>.Default.GetHashCode(this.Location);

            return HashCode;
        }

        public virtual Boolean Equals(DocumentPacket? other)
        {
            // Reference identity short-circuits to true. Otherwise base.Equals must hold and all
            // seven properties must match, with strings compared by ordinal value.
            return ReferenceEquals(this, other)
                || base.Equals(other)
                && EqualityComparer<Boolean>.Default.Equals(this.IsDeleted, other.IsDeleted)
                && EqualityComparer<Int64?>.Default.Equals(this.ClientId, other.ClientId)
                && EqualityComparer<Int64?>.Default.Equals(this.MatterId, other.MatterId)
                && EqualityComparer<String?>.Default.Equals(this.ReferenceCode, other.ReferenceCode)
                && EqualityComparer<String?>.Default.Equals(this.Subject, other.Subject)
                && EqualityComparer<String?>.Default.Equals(this.Description, other.Description)
                && EqualityComparer<String?>.Default.Equals(this.Location, other.Location);
        }

        /// <summary>
        /// Used by the compiler's clone for with expressions. [SetsRequiredMembers] exempts it from
        /// setting required members through an initializer, and it copies the seven properties
        /// after the base copy.
        /// </summary>
        [SetsRequiredMembers]
        protected DocumentPacket(DocumentPacket original) : base(original)
        {
            IsDeleted = original.IsDeleted;
            ClientId = original.ClientId;
            MatterId = original.MatterId;
            ReferenceCode = original.ReferenceCode;
            Subject = original.Subject;
            Description = original.Description;
            Location = original.Location;
        }

        /// <summary>
        /// Needed because the copy constructor suppresses the implicit parameterless constructor
        /// that Parser's object initializer relies on.
        /// </summary>
        public DocumentPacket()
        {
        }
    }
}
