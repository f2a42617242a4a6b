/*
 * Turns each row of the ContactCategory table into an immutable record that holds an Id, a Subject
 * and a RepalcementPrefix. ListAsync passes the query and the static Parser to
 * LegacyParser.ListAsync, which calls Parser once per row with a DataReaderParserContext.
 * ToString, PrintMembers, GetHashCode, Equals and the copy constructor are all written out by hand
 * and each one names both properties, so a new property has to be added to all five.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Jalravel.Legacy
{
    internal record ContactCategory
    (
    ) : LegacyRecord<long>, IEquatable<ContactCategory>
    {
        /// <summary>
        /// Record equality checks this contract, which stops a ContactCategory from matching
        /// another record type derived from the same base that happens to share its values.
        /// </summary>
        protected override Type EqualityContract => typeof(ContactCategory);

        public required String Subject { get; init; }
        public required String RepalcementPrefix { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Subject)
            ;
        }

        static ContactCategory
        Parser(
            DataReaderParserContext Context
        )
        {
            // Subject is read from the column Name. RepalcementPrefix reads the column spelled
            // like the property through nameof, so renaming that property changes which column it
            // reads. The ! only silences the nullable warning and checks nothing at run time, so
            // whatever TryParseString returns is stored as it is.
            return new()
            {
                Id = Context.Id(),
                Subject = Context.TryParseString("Name")!,
                RepalcementPrefix = Context.TryParseString(nameof(RepalcementPrefix))!,
            };
        }

        public static IAsyncEnumerable<ContactCategory>
        ListAsync(
            String ConnectionString,
            DatabaseConnectionType ConnectionType,
            CancellationToken Token = default
        )
        {
            // Select * returns every column, and Parser picks out Name and RepalcementPrefix by
            // name, so both must exist in the table.
            var QueryString = @"Select * From ContactCategory";

            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, QueryString, Token);
        }

        public override String
        ToString()
        {
            var StringBuilder = new StringBuilder();

            StringBuilder.Append(nameof(ContactCategory));
            StringBuilder.Append(" { ");

            // PrintMembers here always returns true, so a space always comes before the closing
            // brace. With nothing from the base, Subject Clients and RepalcementPrefix CL give
            // ContactCategory { Subject = Clients, RepalcementPrefix = CL }.
            if (PrintMembers(StringBuilder))
            {
                StringBuilder.Append(' ');
            }

            StringBuilder.Append('}');

            return StringBuilder.ToString();
        }

        protected override Boolean
        PrintMembers(
            StringBuilder builder
        )
        {
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }

            builder.Append(nameof(Subject));
            builder.Append(" = ");
            builder.Append(Subject);
            builder.Append(", ");
            builder.Append(nameof(RepalcementPrefix));
            builder.Append(" = ");
            builder.Append(RepalcementPrefix);

            return true;
        }

        public override Int32
        GetHashCode(
        )
        {
            // Each step multiplies the running hash by -1521134295 and adds the next member's
            // hash, wrapping on overflow in the default unchecked context. A null string hashes to
            // 0, so with a base hash of 0 and a null Subject the result is just the
            // RepalcementPrefix hash.
            return
                (base.GetHashCode() * -1521134295
                + EqualityComparer<String>.Default.GetHashCode(Subject)) * -1521134295
                + EqualityComparer<String>.Default.GetHashCode(RepalcementPrefix)
            ;
        }

        public virtual Boolean
        Equals(
            ContactCategory? other
        )
        {
            // && binds tighter than ||, so the strings are compared only after base.Equals accepts
            // other. other.Subject is read only at that point, which means a null other relies on
            // base.Equals returning false.
            return
                ReferenceEquals(this, other)
                || base.Equals(other)
                && EqualityComparer<String>.Default.Equals(Subject, other.Subject)
                && EqualityComparer<String>.Default.Equals(RepalcementPrefix, other.RepalcementPrefix)
            ;
        }

        /// <summary>
        /// Copy constructor used by with expressions. It copies both properties after the base
        /// copies its own, and SetsRequiredMembers marks the required members as set so callers
        /// need no initializer for them.
        /// </summary>
        [SetsRequiredMembers]
        protected ContactCategory(
            ContactCategory original
        ) : base(original)
        {
            Subject = original.Subject;
            RepalcementPrefix = original.RepalcementPrefix;
        }
    }
}
