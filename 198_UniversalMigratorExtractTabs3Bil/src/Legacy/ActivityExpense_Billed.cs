/*
 * Reads billed expense activities from a legacy database as an asynchronous stream of records.
 * ListAsync takes its command text from SpecialCommandText(92) and hands it to
 * LegacyParser.ListAsync along with the connection details and the private Parser. Parser builds
 * one record from a DataReaderParserContext. The record adds no members of its own, so its text
 * output, hashing and equality are those of ActivityExpense_Abstract.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using Framework;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Tabs3Billing.Legacy
{
    internal record ActivityExpense_Billed : ActivityExpense_Abstract
    {
        /// <summary>
        /// Column names come from SpecialMemberName, except for ActivityTemplateCode, which is read
        /// under its own property name through nameof. BillingMethod is the numeric column
        /// converted through ActivityBillingMethods.Parse. The object initializer must set every
        /// required member, including Amount, Rate and Units, or it does not compile.
        /// </summary>
        private static ActivityExpense_Billed Parser(DataReaderParserContext Context) => new()
        {
            Id = Context.TryParseLong(SpecialMemberName(93)),
            MatterId = Context.TryParseString(SpecialMemberName(94), true),
            ReferenceNumber = Context.TryParseLong(SpecialMemberName(95)),
            UserId = Context.TryParseString(SpecialMemberName(96), true),
            TimeKeeper = Context.TryParseLong(SpecialMemberName(97)).ZeroIsNull(),
            Description = Context.TryParseString(SpecialMemberName(98), true),
            Rate = Context.TryParseDecimal(SpecialMemberName(99)),
            Units = Context.TryParseDecimal(SpecialMemberName(100)),
            Amount = Context.TryParseDecimal(SpecialMemberName(101)),
            Date_Local = Context.TryParseDateTime(SpecialMemberName(102)),
            Created_At_Local = Context.TryParseDateTime(SpecialMemberName(103)),
            InvoiceId = Context.TryParseString(SpecialMemberName(104), true),
            ActivityTemplateCode = Context.TryParseLong(nameof(ActivityTemplateCode)).DefaultIsNull(default),
            Activity_ActivityTagCode = Context.TryParseString(SpecialMemberName(105), true),
            Phase_ActivityTagCode = Context.TryParseString(SpecialMemberName(106), true),
            BillingMethod = ActivityBillingMethods.Parse(Context.TryParseLong(SpecialMemberName(107))),
        };

        /// <summary>
        /// Parser is private, so this method is the only route in this type from rows to records.
        /// Token is passed straight through to LegacyParser.ListAsync.
        /// </summary>
        public static IAsyncEnumerable<ActivityExpense_Billed> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            var _command = SpecialCommandText(92);
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, _command, Token);
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(nameof(ActivityExpense_Billed));
            builder.Append(" { ");
            if (PrintMembers(builder))
                builder.Append(' ');
            builder.Append('}');
            return builder.ToString();
        }

        /// <summary>
        /// Forwards to the base, so the text lists the same members as ActivityExpense_Abstract,
        /// and only the type name written by ToString differs.
        /// </summary>
        protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);

        public override int GetHashCode() =>
            base.GetHashCode();

        /// <summary>
        /// Adds no comparisons of its own: two billed records are equal here exactly when the
        /// ActivityExpense_Abstract comparison says so.
        /// </summary>
        public virtual bool Equals(ActivityExpense_Billed? other) =>
            ReferenceEquals(this, other) ||
              base.Equals(other);

        [SetsRequiredMembers]
        protected ActivityExpense_Billed(ActivityExpense_Billed original) : base(original)
        {
        }

        /// <summary>
        /// Public so that the new() initializer in Parser can create instances and set the required
        /// members directly.
        /// </summary>
        public ActivityExpense_Billed()
        {
        }
    }
}
