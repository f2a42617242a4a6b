/*
 * Maps each row of the legacy a16_ContactPhone table to an immutable Phone record. ListAsync hands
 * its query and the private Parser to LegacyParser.ListAsync, which calls Parser for each row
 * through a DataReaderParserContext. The creator and modifier columns fill the audit fields
 * inherited from AuditRecord. ToString, PrintMembers, GetHashCode, Equals and the copy constructor
 * are written out by hand for the five Phone properties plus the base members, so they must stay
 * in step.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

using UniversalMigrator.Extract.EnterpriseAddressBook;

namespace UniversalMigrator.Extract.EnterpriseAddressBook.Legacy
{
    //CREATE TABLE a16_ContactPhone
    //(   CPID            BIGINT      NOT NULL
    //,   C_CID            BIGINT      NULL
    //,   CPSubj           NVARCHAR(150)       NULL
    //,   CPAreacode       VARCHAR(50)     NULL
    //,   CPNumber         VARCHAR(50)     NULL
    //,   CPExt            VARCHAR(50)         NULL
    //,   CPCreatorBy      BIGINT      NULL
    //,   CPCreationDate   SMALLDATETIME       NULL
    //,   CPLastModBy      BIGINT      NULL
    //,   CPLastModDate    SMALLDATETIME       NULL
    internal record Phone : AuditRecord
    {
        //)
        //GO

        public required long? ContactId { get; init; }

        public required string? Subject { get; init; }

        /// <see cref="AreaCode"/>   
        public required string? AreaCode { get; init; }

        /// <see cref="PhoneNumber"/>   
        public required string? PhoneNumber { get; init; }

        /// <see cref="Ext"/>   
        public required string? Ext { get; init; }

        /// <summary>
        /// The debugger text takes the base display, then adds the phone number as data and the
        /// subject as a postfix; either can be null because every text column is nullable.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(PhoneNumber)
            .Postfix.Add(Subject);

        /// <summary>
        /// Runs once per row and reads the raw a16_ContactPhone column names directly rather than
        /// the ChangeDt or EID defaults of the shared helpers. The contact and user ids pass
        /// through DefaultIsNull with 0, and both dates pass through OldIsNull.
        /// </summary>
        private static Phone Parser(DataReaderParserContext Context)
        =>
            new Phone
            {
                Id = Context.TryParseLong("CPID"),
                ContactId = Context.TryParseLong("C_CID").DefaultIsNull<long>(0),
                Subject = Context.TryParseString("CPSubj", AllowNullValue: true),
                AreaCode = Context.TryParseString("CPAreacode", AllowNullValue: true),
                PhoneNumber = Context.TryParseString("CPNumber", AllowNullValue: true),
                Ext = Context.TryParseString("CPExt", AllowNullValue: true),
                Created_By = Context.TryParseLong("CPCreatorBy").DefaultIsNull<long>(0),
                Created_At = Context.TryParseDateTime("CPCreationDate").OldIsNull(),
                Updated_By = Context.TryParseLong("CPLastModBy").DefaultIsNull<long>(0),
                Updated_At = Context.TryParseDateTime("CPLastModDate").OldIsNull(),
            };


        public static IAsyncEnumerable<Phone> ListAsync
        (
            string ConnectionString, DatabaseConnectionType ConnectionType,
            CancellationToken Token = default
        )
        {
            // Rows arrive in ascending CPID order, and Parser reads columns by name, so the
            // table's column order does not matter.
            var Query = @"SELECT * FROM a16_ContactPhone ORDER BY CPID";
            // The connection string, connection type, Parser and Token go unchanged to the shared
            // LegacyParser, which opens the connection and reads the rows.
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
        }


        /// <inheritdoc/>
        public override string ToString()
        {
            // Builds the record form, for example Phone { ..., ContactId = 42, Subject = Home,
            // AreaCode = 555, PhoneNumber = 0100, Ext =  }, with the base members first.
            StringBuilder builder = new StringBuilder();
            builder.Append(nameof(Phone));
            builder.Append(" { ");
            // PrintMembers here always returns true, so a space always separates the last member
            // from the closing brace.
            if (PrintMembers(builder))
                builder.Append(' ');
            builder.Append('}');
            return builder.ToString();
        }

        /// <inheritdoc/>
        protected override bool PrintMembers(StringBuilder builder)
        {
            // The comma is written only when the base wrote something, so the separator never
            // leads the list.
            if (base.PrintMembers(builder))
                builder.Append(", ");
            // A null ContactId prints as empty text, because ToString on an empty nullable returns
            // an empty string.
            builder.Append(nameof(ContactId)); builder.Append(" = "); builder.Append(this.ContactId.ToString());
            // The cast to object selects the Append(object) overload, which appends nothing for
            // null, so a null text field prints as blank after the equals sign.
            builder.Append(", "); builder.Append(nameof(Subject)); builder.Append(" = "); builder.Append((object?)this.Subject);
            builder.Append(", "); builder.Append(nameof(AreaCode)); builder.Append(" = "); builder.Append((object?)this.AreaCode);
            builder.Append(", "); builder.Append(nameof(PhoneNumber)); builder.Append(" = "); builder.Append((object?)this.PhoneNumber);
            builder.Append(", "); builder.Append(nameof(Ext)); builder.Append(" = "); builder.Append((object?)this.Ext);
            return true;
        }

        /// <inheritdoc/>
        public override int GetHashCode() => System
            .HashCode.Combine<int, long?, string?, string?, string?, string?>
            (base.GetHashCode(), this.ContactId, this.Subject, this.AreaCode, this.PhoneNumber, this.Ext);


        /// <inheritdoc/>
        public virtual bool Equals(Phone? other) => ReferenceEquals(this, other) || (base
            .Equals(other) && global::System.Collections.Generic.EqualityComparer<long?>
            .Default
            .Equals(ContactId, other.ContactId) && global::System.Collections.Generic.EqualityComparer<string?>
            .Default
            .Equals(Subject, other.Subject) && global::System.Collections.Generic.EqualityComparer<string?>
            .Default
            .Equals(AreaCode, other.AreaCode) && global::System.Collections.Generic.EqualityComparer<string?>
            .Default
            .Equals(PhoneNumber, other.PhoneNumber) && global::System.Collections.Generic.EqualityComparer<string?>
            .Default
            .Equals(Ext, other.Ext));


        //CREATE TABLE a16_ContactPhone
        //(   CPID            BIGINT      NOT NULL
        //,   C_CID            BIGINT      NULL
        //,   CPSubj           NVARCHAR(150)       NULL
        //,   CPAreacode       VARCHAR(50)     NULL
        //,   CPNumber         VARCHAR(50)     NULL
        //,   CPExt            VARCHAR(50)         NULL
        //,   CPCreatorBy      BIGINT      NULL
        //,   CPCreationDate   SMALLDATETIME       NULL
        //,   CPLastModBy      BIGINT      NULL
        //,   CPLastModDate    SMALLDATETIME       NULL
        [SetsRequiredMembers]
        protected Phone(Phone original)
        : base(original)
        {
            // Copy constructor used by with-expressions: base(original) copies the audit fields,
            // and each Phone property is copied here, so any new property must also be added here
            // and in PrintMembers, GetHashCode and Equals.
            this.ContactId = original.ContactId;
            this.Subject = original.Subject;
            this.AreaCode = original.AreaCode;
            this.PhoneNumber = original.PhoneNumber;
            this.Ext = original.Ext;
        }
    }
}
