/*
 * Holds one row of the clock sign-in table as a legacy record without audit fields, linking a user
 * id to a sign-in name and a password. ListAsync pairs SelectListSql with the private Parser for
 * LegacyParser.ListAsync and returns the resulting async sequence. The debugger display shows the
 * user name with '***' in parentheses beside it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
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
    /// Legacy data from the TBLClockSignIn Table.
    /// </summary>
    internal partial record UserLogin : LegacyRecord<long>
    {
        /// <inheritdoc/>
        protected override Type EqualityContract => typeof(UserLogin);

        /// <summary>
        /// Gets the 'UserId'.
        /// </summary>
        public required long UserId { get; init; }

        /// <summary>
        /// Gets the 'UserName'.
        /// </summary>
        public required String UserName { get; init; }

        /// <summary>
        /// Gets the 'Password'.
        /// </summary>
        public required String Password { get; init; }

        /// <inheritdoc/>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
             .Data.AddNameValue(value: UserName, valueInParentheses: "***");

        /// <summary>
        /// Both Id and UserId are read from the TBLClockSignIn.Id identifier, so the two properties
        /// hold the same number for each row. The strings are read through TryParseString with a
        /// second argument of true.
        /// </summary>
        [SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "Required by delegate signature")]
        private static UserLogin Parser(DataReaderParserContext Context) => new()
        {
            Id = Context.TryParseLong(TBLClockSignIn.Id),
            UserId = Context.TryParseLong(TBLClockSignIn.Id),
            UserName = Context.TryParseString(TBLClockSignIn.SignInName, true),
            Password = Context.TryParseString(TBLClockSignIn.Password, true),
        };

        /// <summary>
        /// Retrieves Login data from the current ObleLin Legacy database.
        /// </summary>
        public static IAsyncEnumerable<UserLogin> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            // The select has no filter, so every sign-in row is listed, in userid order.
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
            builder.Append(value: nameof(UserLogin));
            builder.Append(value: " { ");
            // PrintMembers always returns true, so ToString ends with ' }'.
            if (PrintMembers(builder))
                builder.Append(value: ' ');
            builder.Append(value: '}');
            return builder.ToString();
        }

        /// <inheritdoc/>
        protected override Boolean PrintMembers(StringBuilder builder)
        {
            // A comma follows the base output only when the base wrote something. Password is
            // masked, the same as in the debugger display.
            if (base.PrintMembers(builder))
                builder.Append(value: ", ");
            builder.Append(value: nameof(UserId));
            builder.Append(value: " = ");
            // For example, UserId 42 continues as 'UserId = 42, UserName = clerk1, Password =
            // ***'.
            builder.Append(value: this.UserId);
            builder.Append(value: ", ");
            builder.Append(value: nameof(UserName));
            builder.Append(value: " = ");
            builder.Append(value: this.UserName);
            builder.Append(value: ", ");
            builder.Append(value: nameof(Password));
            builder.Append(value: " = ");
            // The literal is written in place of this.Password, so the stored value never reaches
            // the printed text.
            builder.Append(value: "***");
            return true;
        }
    }
}
