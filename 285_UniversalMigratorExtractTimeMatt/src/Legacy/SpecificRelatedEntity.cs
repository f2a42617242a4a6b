/*
 * Lists links between two legacy record types much as AutomaticRelatedEntity does, but every
 * output column, RCode included, comes from the link table itself. Those columns are the _ID,
 * _UUID, _ADDRESS_Field and _RCode columns prefixed with the type that comes first in the table
 * name. LegacyParser.ListAsync runs the query and uses Parser to turn each row into a
 * SpecificRelatedEntity. Unless IsBidirectional is false, a UNION reads the reverse-named table
 * with the other type's prefix. Equality, hashing and printing defer to RelatedEntity.
 */
using System.Collections.Generic;
using System.Text;
using System.Threading;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TimeMatters.Legacy
{
    record SpecificRelatedEntity : RelatedEntity
    {
        /// <summary>
        /// Keeps a SpecificRelatedEntity from comparing equal to an AutomaticRelatedEntity with
        /// identical values.
        /// </summary>
        protected override System.Type EqualityContract => typeof(SpecificRelatedEntity);

        /// <summary>
        /// Column names match the query aliases; RCode is read through TmCCode and Field passes
        /// through ZeroIsNull.
        /// </summary>
        protected static SpecificRelatedEntity Parser(System.Data.DataReaderParserContext Context)
            => new()
            {
                PrimaryId = Context.TmId(nameof(PrimaryId)),
                RelatedId = Context.TmId(nameof(RelatedId)),
                Field = Context.TryParseLong(nameof(Field)).ZeroIsNull(),
                RCode = Context.TmCCode(nameof(RCode)),                
            };

        public static IAsyncEnumerable<SpecificRelatedEntity> ListAsync(
            string ConnectionString,
            DatabaseConnectionType ConnectionType,
            string Schema,

            string PrimaryRecordType,
            string RelatedRecordType,

            bool? IsBidirectional = default,

            CancellationToken Token = default
            )
            {
                // Null is taken as true, so both directions are read by default.
                var IsBidirectional_ = IsBidirectional ?? true;

                // Each ']' is doubled so the names stay valid inside bracketed identifiers.
                var Schema_ = Schema?.Replace("]", "]]");
                var PrimaryRecordType_ = PrimaryRecordType?.Replace("]", "]]");
                var RelatedRecordType_ = RelatedRecordType?.Replace("]", "]]");

                // With types A and B, the first half selects [A_ID], [A_UUID], [A_ADDRESS_Field]
                // and [A_RCode] from [Schema].[A_B], and the second selects the B-prefixed columns
                // from [Schema].[B_A]; UNION drops rows repeated across the halves.
                var Query =
                    $$"""
                    SELECT
                        [May].[{{PrimaryRecordType_}}_ID]         AS 'PrimaryId',
                        [May].[{{PrimaryRecordType_}}_UUID] AS 'RelatedId',
                        [May].[{{PrimaryRecordType_}}_ADDRESS_Field] AS 'Field',
                        [May].[{{PrimaryRecordType_}}_RCode] AS 'RCode'
                      FROM
                        [{{Schema_}}].[{{PrimaryRecordType_}}_{{RelatedRecordType_}}] AS [May]
                    """
                    + (IsBidirectional_ ? $$"""

                    UNION
                    SELECT
                        [May].[{{RelatedRecordType_}}_ID]         AS 'PrimaryId',
                        [May].[{{RelatedRecordType_}}_UUID] AS 'RelatedId',
                        [May].[{{RelatedRecordType_}}_ADDRESS_Field] AS 'Field',
                        [May].[{{RelatedRecordType_}}_RCode] AS 'RCode'
                      FROM
                        [{{Schema_}}].[{{RelatedRecordType_}}_{{PrimaryRecordType_}}] AS [May]
                    """ : string.Empty)
                ;

                return LegacyParser.ListAsync<SpecificRelatedEntity>(ConnectionString, ConnectionType, Parser, Query, Token);
            }

        public override string ToString()
        {
            var builder = new System.Text.StringBuilder();
            builder.Append(nameof(SpecificRelatedEntity));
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
        public virtual bool Equals(SpecificRelatedEntity? other)
            => ((object)this == other) || (base.Equals(other));

        [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
        protected SpecificRelatedEntity(SpecificRelatedEntity original) : base(original) { }
        public SpecificRelatedEntity() { }

    }
}
