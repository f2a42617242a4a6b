/*
 * Holds one row of the Remotes user category table as a preset record that adds only a creation
 * time to the base fields. ListAsync feeds SelectListSql and Parser to LegacyParser.ListAsync and
 * returns the async sequence that call produces. The debugger display adds Description, and
 * ToString prints Created_At after the base members.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static Be.Vlaanderen.Basisregisters.BaseRegistries.Sqlator;
using static Be.Vlaanderen.Basisregisters.BaseRegistries.Sqlator.Tables;
#pragma warning disable CA1063

namespace UniversalMigrator.Extract.ObleLin.Legacy
{
    /// <summary>
    /// Legacy data from the Remotes User Category Table.
    /// </summary>
    internal partial record UserCategory : CustomPresetBase
    {
        /// <inheritdoc/>
        protected override Type EqualityContract => typeof(UserCategory);

        /// <summary>
        /// Gets the 'Created_At'.
        /// </summary>
        public required DateTime? Created_At { get; init; }

        /// <inheritdoc/>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
             .Data.Add(value: Description);

        /// <summary>
        /// Reads columns by the TBLRemotesUserCategory identifiers. Unlike the audit records, only
        /// a creation time is read here; it is parsed as a DateTime and then passed through
        /// OldIsNull with a null DateTime? argument.
        /// </summary>
        private static UserCategory Parser(DataReaderParserContext Context) => new()
        {
            Id = Context.TryParseLong(TBLRemotesUserCategory.Id),
            ReferenceCode = Context.ReferenceCode(TBLRemotesUserCategory.Reference_Code),
            Description = Context.Description(TBLRemotesUserCategory.Name),
            Created_At = Context.TryParseDateTime(TBLRemotesUserCategory.Created)
                .OldIsNull(default(DateTime?)),
        };

        /// <summary>
        /// Returns a list of <see cref="UserCategory"/> records read from the current ObleLin Legacy database.
        /// </summary>
        public static IAsyncEnumerable<UserCategory> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            // The select has no filter, so each call lists the whole table.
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
            builder.Append(value: nameof(UserCategory));
            builder.Append(value: " { ");
            // PrintMembers always returns true here, so the output ends with ' }'.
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
            builder.Append(value: nameof(Created_At));
            builder.Append(value: " = ");
            // A null Created_At appends nothing, giving 'Created_At = '; otherwise the DateTime is
            // printed through ToString in the current culture's default format.
            builder.Append(value: this.Created_At);
            return true;
        }
    }
}
