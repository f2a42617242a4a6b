/*
 * Lists links between two legacy record types. It builds a SQL query over a link table named from
 * both types and passes it, with Parser, to LegacyParser.ListAsync, which turns each result row
 * into an AutomaticRelatedEntity. Unless IsBidirectional is false, a UNION adds the rows of the
 * table whose name has the types in reverse order. RCode is selected as a NULL literal in both
 * halves. The record adds no properties, so its equality, hashing and printing defer to
 * RelatedEntity.
 */
using System.Collections.Generic;
using System.Text;
using System.Threading;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TimeMatters.Legacy
{
    record AutomaticRelatedEntity : RelatedEntity
    {
        /// <summary>
        /// Returning this type keeps an AutomaticRelatedEntity from comparing equal to a
        /// SpecificRelatedEntity that holds the same values.
        /// </summary>
        protected override System.Type EqualityContract => typeof(AutomaticRelatedEntity);

        /// <summary>
        /// Each column is read by the alias the query gives it, which matches the property name;
        /// Field passes through ZeroIsNull before it is stored.
        /// </summary>
        protected static AutomaticRelatedEntity Parser(System.Data.DataReaderParserContext Context)
            => new()
            {
                PrimaryId = Context.TmId(nameof(PrimaryId)),
                RelatedId = Context.TmId(nameof(RelatedId)),
                Field = Context.TryParseLong(nameof(Field)).ZeroIsNull(),
                RCode = Context.TmCCode(nameof(RCode)),
            };

        public static IAsyncEnumerable<AutomaticRelatedEntity> ListAsync(
            string ConnectionString,
            DatabaseConnectionType ConnectionType,
            string Schema,

            string PrimaryRecordType,
            string RelatedRecordType,

            bool? IsBidirectional = default,

            CancellationToken Token = default
            )
            {
                // A null argument is taken as true, so both directions are read by default.
                var IsBidirectional_ = IsBidirectional ?? true;

                // Doubling ']' keeps each name valid inside square-bracket identifiers, so "a]b"
                // becomes "a]]b"; a null name interpolates as empty.
                var Schema_ = Schema?.Replace("]", "]]");
                var PrimaryRecordType_ = PrimaryRecordType?.Replace("]", "]]");
                var RelatedRecordType_ = RelatedRecordType?.Replace("]", "]]");

                // For types A and B the first half reads [Schema].[A_B] with A-prefixed columns
                // and the second reads [Schema].[B_A] with B-prefixed ones; UNION rather than
                // UNION ALL drops rows repeated across both halves.
                var Query = $$"""
                    SELECT
                        [Metadata].[Id]         AS 'PrimaryId',
                        [May].[{{PrimaryRecordType_}}_UUID] AS 'RelatedId',
                        [May].[{{PrimaryRecordType_}}_ADDRESS_Field] AS 'Field',
                        NULL AS 'RCode' -- NO_RCODE_FIELD
                      FROM
                        [{{Schema_}}].[{{PrimaryRecordType_}}_{{RelatedRecordType_}}] AS [May]
                    """
                    + (IsBidirectional_ ? $$"""

                    UNION
                    SELECT
                        [Metadata].[Id]         AS 'PrimaryId',
                        [May].[{{RelatedRecordType_}}_UUID] AS 'RelatedId',
                        [May].[{{RelatedRecordType_}}_ADDRESS_Field] AS 'Field',
                        NULL AS 'RCode' -- NO_RCODE_FIELD
                      FROM
                        [{{Schema_}}].[{{RelatedRecordType_}}_{{PrimaryRecordType_}}] AS [May]
                    """ : string.Empty);

                return LegacyParser.ListAsync<AutomaticRelatedEntity>(ConnectionString, ConnectionType, Parser, Query, Token);
            }

        /// <summary>
        /// Yields "AutomaticRelatedEntity { ... }", with a space before '}' only when PrintMembers
        /// reports that it wrote something.
        /// </summary>
        public override string ToString()
        {
            var builder = new System.Text.StringBuilder();
            builder.Append(nameof(AutomaticRelatedEntity));
            builder.Append(" { ");
            if (PrintMembers(builder))
            {
                builder.Append(' ');
            }
            builder.Append('}');
            return builder.ToString();
        }

        protected override bool PrintMembers(StringBuilder builder)
            => base.PrintMembers(builder);

        public override int GetHashCode()
            => base.GetHashCode();
        public virtual bool Equals(AutomaticRelatedEntity? other)
            => ((object)this == other) || (base.Equals(other));

        /// <summary>
        /// Copy constructor used by with-expressions; SetsRequiredMembers lets it stand in for the
        /// required initializers.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
        protected AutomaticRelatedEntity(AutomaticRelatedEntity original) : base(original) { }
        public AutomaticRelatedEntity() { }

    }
}
