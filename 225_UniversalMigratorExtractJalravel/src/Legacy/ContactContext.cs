/*
 * Reads the non-deleted rows of [dbo].[ContactContext] into ContactContext records, parsing the
 * text of the LinkId column into an AggregateLinkId through AggregateLinkId.Parse. Parser and the
 * SELECT list in ListAsync are tied together by column ordinal, and the comments column is taken
 * from the constant ch.Columns.Comments. Value is itself a record with its own equality and
 * ToString. As a result, equality, hashing and printing of a ContactContext include the raw link
 * text and both ids parsed from it.
 */
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using ch=UniversalMigrator.Extract.Jalravel.Constants;
namespace UniversalMigrator.Extract.Jalravel.Legacy
{
    internal record ContactContext : LegacyRecord<long>, IEquatable<ContactContext>
    {
        public required long            LinkId          { get;init; }
        public required string          Reference       { get;init; }
        public required string          Comment         { get;init; }
        public required long            ContextLinkId   { get;init; }
        public required AggregateLinkId  Value           { get;init; }

        /// <summary>
        /// Adds nothing beyond the base display, so the debugger shows only what the base record
        /// provides.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder);
        }

        protected override Type EqualityContract => typeof(ContactContext);

        /// <summary>
        /// The [LinkId] column at ordinal 1 is read as text and parsed into Value, while the LinkId
        /// property is filled from ordinal 2, the [ContactId] column. ContextLinkId comes from
        /// ordinal 5, [ContactContextBusServiceId]. The unparsed text stays available as Value.Raw.
        /// </summary>
        static ContactContext Parser(DataReaderParserContext Context)
        {
            var _linkOriginal   = Context.TryParseString(1, true);
            var _value          = AggregateLinkId.Parse(_linkOriginal);
            return new ContactContext
            {
                Id = Context.Id(),
                LinkId = Context.LinkId(2),
                Value = _value,
                Reference = Context.TryParseString(3, true),
                Comment = Context.TryParseString(4, true),
                ContextLinkId = Context.TryParseLong(5),
            };
        }

        public static IAsyncEnumerable<ContactContext> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            // This interpolated raw string is a constant, so ch.Columns.Comments must itself be a
            // constant string; it is pasted into the SQL as is at ordinal 4. The WHERE clause
            // drops rows with Deleted set, which is why this record has no IsDeleted member.
            const string _query = $"""
                SELECT
                     [Id]                               --0
                    ,[LinkId]                           --1
                    ,[ContactId]                        --2
                    ,[ReferenceNumber]                  --3
                    ,{ch.Columns.Comments}              --4
                    ,[ContactContextBusServiceId]       --5
                FROM [dbo].[ContactContext]
                WHERE [Deleted] = 0
                """;
            // Hands the query and Parser to LegacyParser.ListAsync with the caller's connection
            // string, connection type and token.
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, _query, Token);
        }

        public override string ToString()
        {
            StringBuilder _builder = new StringBuilder();

            _builder.Append("ContactContext");
            _builder.Append(" { ");
            if (PrintMembers(_builder))
                _builder.Append(' ');
            _builder.Append('}');

            return _builder.ToString();
        }

        /// <summary>
        /// Value is appended as an object, so its own ToString output nests inside this one, as in
        /// "Value = AggregateLinkId { ... }" at the end. The method always returns true, so
        /// ToString adds a space before the closing brace.
        /// </summary>
        protected override bool PrintMembers(StringBuilder builder)
        {
            if (base.PrintMembers(builder))
                builder.Append(", ");

            builder.Append("LinkId");
            builder.Append(" = ");
            builder.Append(this.LinkId.ToString());
            builder.Append(", ");

            builder.Append("Reference");
            builder.Append(" = ");
            builder.Append(this.Reference);
            builder.Append(", ");

            builder.Append("Comment");
            builder.Append(" = ");
            builder.Append(this.Comment);
            builder.Append(", ");

            builder.Append("ContextLinkId");
            builder.Append(" = ");
            builder.Append(this.ContextLinkId.ToString());
            builder.Append(", ");

            builder.Append("Value");
            builder.Append(" = ");
            builder.Append(this.Value);

            return true;
        }

        /// <summary>
        /// Value is hashed through AggregateLinkId's own GetHashCode, so its Raw text and both ids
        /// feed into this hash as well.
        /// </summary>
        public override int GetHashCode()
        {
            const int _factor = -1521134295;
            int _hash = base.GetHashCode();
            _hash = _hash * _factor + EqualityComparer<long>.Default.GetHashCode(this.LinkId);
            _hash = _hash * _factor + EqualityComparer<string>.Default.GetHashCode(this.Reference);
            _hash = _hash * _factor + EqualityComparer<string>.Default.GetHashCode(this.Comment);
            _hash = _hash * _factor + EqualityComparer<long>.Default.GetHashCode(this.ContextLinkId);
            _hash = _hash * _factor + EqualityComparer<AggregateLinkId>.Default.GetHashCode(this.Value);

            return _hash;
        }

        /// <summary>
        /// Value is compared with AggregateLinkId's equality, which includes Raw. Two rows whose
        /// link text differs only in formatting are therefore unequal even when the parsed ids
        /// match.
        /// </summary>
        public virtual bool Equals(ContactContext? other)
        {
            return ReferenceEquals(this, other)
                || (base.Equals(other)
                 && EqualityComparer<long>.Default.Equals(this.LinkId, other.LinkId)
                 && EqualityComparer<string>.Default.Equals(this.Reference, other.Reference)
                 && EqualityComparer<string>.Default.Equals(this.Comment, other.Comment)
                 && EqualityComparer<long>.Default.Equals(this.ContextLinkId, other.ContextLinkId)
                 && EqualityComparer<AggregateLinkId>.Default.Equals(this.Value, other.Value));
        }
    }
}
