/*
 * Holds one row of the type-of-expense table as an immutable audit record. ListAsync takes the SQL
 * from SelectListSql and hands it, together with the private Parser, to LegacyParser.ListAsync,
 * then returns the async sequence that call produces. Parser finds each field through the same
 * Columns aliases the select declares, so the two files must stay in step. ToString and
 * PrintMembers follow the record printing pattern and add this type's four fields after whatever
 * the base type prints.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static Be.Vlaanderen.Basisregisters.BaseRegistries.Sqlator;
#pragma warning disable CA1063

namespace UniversalMigrator.Extract.ObleLin.Legacy
{
    /// <summary>
    /// Legacy data from the TBLRemotesTypeOfExpense Table.
    /// </summary>
    internal partial record TypeOfExpense : AuditRecord<long>
    {
        /// <inheritdoc/>
        protected override Type EqualityContract => typeof(TypeOfExpense);

        /// <summary>
        /// Gets the 'ReferenceCode'.
        /// </summary>
        public required string ReferenceCode { get; init; }

        /// <summary>
        /// Gets the 'Description'.
        /// </summary>
        public required string Description { get; init; }

        /// <summary>
        /// Gets the 'Mark Up %'.
        /// </summary>
        public required Decimal? MarkUpPercent { get; init; }

        /// <summary>
        /// Gets the 'Is Active'.
        /// </summary>
        public required Boolean IsActive { get; init; }

        /// <summary>
        /// Maps one row of the reader context to a record, finding every field through a Columns
        /// alias. The four required properties of this type must all be set here, or the
        /// initializer does not compile. After parsing, MarkUpPercent passes through DefaultIsNull
        /// with decimal.Zero.
        /// </summary>
        [SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "Required by delegate signature")]
        private static TypeOfExpense Parser(DataReaderParserContext Context) => new()
        {
            Id = Context.TryParseLong(Columns.Id()),

            ReferenceCode = Context.ReferenceCode(Columns.ReferenceCode()),
            Description = Context.Description(Columns.Desc()),
            IsActive = Context.IsActive(Columns.Active()),
            MarkUpPercent = Context.TryParseDecimal(Columns.MarkUp()) .DefaultIsNull(decimal.Zero),
            Created_At = Context.Created_At(Columns.Created()),
            Created_By_Login = Context.Created_By(Columns.CreatedBy()),
            Updated_At = Context.Updated_At(Columns.LastUpd()),
            Updated_By_Login = Context.Updated_By(Columns.LastUpdBy()),
        };

        /// <summary>
        /// Returns a list of <see cref="TypeOfExpense"/> records read from the current ObleLin Legacy database.
        /// </summary>
        public static IAsyncEnumerable<TypeOfExpense> ListAsync(
            String ConnectionString,
            DatabaseConnectionType ConnectionType,
            CancellationToken Token = default)
        {
            // The statement is rebuilt by Statement.Format on each call; it has no WHERE clause,
            // so every row of the table is selected.
            var SqlStatement = SelectListSql();

            return LegacyParser.ListAsync(
                ConnectionString: ConnectionString,
                ConnectionType: ConnectionType,
                Parser: Parser,
                Query: SqlStatement,
                Token: Token);
        }

        /// <inheritdoc/>
        public override String ToString()
        {
            var builder = new StringBuilder();
            builder.Append(value: nameof(TypeOfExpense));
            builder.Append(value: " { ");
            // PrintMembers here always returns true, so the text always ends with a space before
            // the brace, e.g. 'TypeOfExpense { ..., IsActive = True }'.
            if (PrintMembers(builder))
                builder.Append(value: ' ');
            builder.Append(value: '}');
            return builder.ToString();
        }

        /// <inheritdoc/>
        protected override Boolean PrintMembers(StringBuilder builder)
        {
            if (base.PrintMembers(builder))
                builder.Append(value: ", ");
            builder.Append(value: nameof(ReferenceCode));
            builder.Append(value: " = ");
            builder.Append(value: this.ReferenceCode);
            builder.Append(value: ", ");
            builder.Append(value: nameof(Description));
            builder.Append(value: " = ");
            builder.Append(value: this.Description);
            builder.Append(value: ", ");
            builder.Append(value: nameof(MarkUpPercent));
            builder.Append(value: " = ");
            // A null MarkUpPercent boxes to null, and StringBuilder appends nothing for it,
            // leaving 'MarkUpPercent = ' with no value before the next separator.
            builder.Append(value: this.MarkUpPercent);
            builder.Append(value: ", ");
            builder.Append(value: nameof(IsActive));
            builder.Append(value: " = ");
            builder.Append(value: this.IsActive);
            return true;
        }
    }
}
