/*
 * Reads employee rate periods from a legacy database table into records with a three-part key.
 * ListAsync passes the static Parser and the list-all command to LegacyParser.ListAsync, which
 * calls Parser per row. Parser fills the key and the rate, cost, period and update fields from
 * named columns, and the remaining members format the record.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage.Schema;

namespace UniversalMigrator.Extract.Affinity.Legacy
{
    /// <summary>Employee rate for a given period of time.</summary>
    [AssociateDatabaseTable(Name = __TableName)]
    internal partial record CustomRate : LegacyRecord<(long, string, DateTime)>
    {

        /// <summary>Identifier of the employee.</summary>
        public required long Employee_Id { get; init; }

        /// <summary>Rate charged for the employee.</summary>
        public required decimal Rate { get; init; }

        /// <summary>Cost per hour of the employee.</summary>
        public required decimal Cost_Per_Hour { get; init; }

        /// <summary>Start of the period.</summary>
        public required DateTime? Date_From { get; init; }

        /// <summary>End of the period.</summary>
        public required DateTime? Date_Till { get; init; }

        /// <summary>Reference code of the user who last updated the rate.</summary>
        public required string Updated_By_UserReferenceCode { get; init; }

        /// <summary>Time of the last update.</summary>
        public required DateTime? Updated_At { get; init; }

        /// <inheritdoc />
        [Pure]
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // Only the rate is shown as data; it is passed as a nullable decimal.
            return base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add((decimal?)Rate);
        }

        /// <summary>
        /// Called per row by LegacyParser, so every column read here must be selected by the
        /// list-all command.
        /// </summary>
        private static CustomRate Parser(DataReaderParserContext Context)
        {
            // The key combines the employee identifier, the notes text and the start date, so two
            // rates for employee 7 with the same notes differ only by Date_From. The notes column
            // feeds the key but has no property of its own. Date_Till and Updated_At pass through
            // OldIsNull, while Date_From is used as read in both the key and its property.
            return new()
            {
                Id = (Context.TryParseLong(__ColumnEmployee_Id), Context.TryParseString(__ColumnNotes, true)!, Context.TryParseDateTime(__ColumnDate_From)),
                Employee_Id = Context.TryParseLong(__ColumnEmployee_Id),
                Rate = Context.TryParseDecimal(__ColumnRate),
                Cost_Per_Hour = Context.TryParseDecimal(__ColumnCost_Per_Hour),
                Date_From = Context.TryParseDateTime(__ColumnDate_From),
                Date_Till = Context.TryParseDateTime(__ColumnDate_Till).OldIsNull(),
                Updated_At = Context.TryParseDateTime(__ColumnUpdated_Timestamp).OldIsNull(),
                Updated_By_UserReferenceCode = Context.TryParseString(__ColumnUpdated_UserReferenceCode, true),
            };
        }

        /// <summary>Enumerates asynchronously from the specified database.</summary>
        /// <param name="ConnectionString">Database connection string.</param>
        /// <param name="ConnectionType">Type of the database connection.</param>
        /// <param name="Token">Cancellation token for asynchronous operations.</param>
        public static IAsyncEnumerable<CustomRate> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            // The command constant is declared in the other part of this partial record.
            var Command = __CommandListAll;
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Command, Token);
        }

        /// <inheritdoc />
        [Pure]
        public override string ToString()
        {
            // Produces "CustomRate { Employee_Id = ..., Rate = ... }" with base members first when
            // the base prints any.
            var Builder = new StringBuilder();

            Builder.Append($"{GetType().Name} {{");
            if (PrintMembers(Builder)) Builder.Append(' ');
            Builder.Append('}');
            return Builder.ToString();
        }

        /// <inheritdoc />
        [Pure]
        protected override bool PrintMembers(StringBuilder Builder)
        {
            // Nullable DateTime.ToString returns an empty string when there is no value, so a
            // missing Date_Till prints as "Date_Till = " followed by nothing.
            if (base.PrintMembers(Builder)) Builder.Append($", ");
            Builder.Append($"Employee_Id = ");
            Builder.Append(Employee_Id.ToString());
            Builder.Append($", Rate = ");
            Builder.Append(Rate.ToString());
            Builder.Append($", Cost_Per_Hour = ");
            Builder.Append(Cost_Per_Hour.ToString());
            Builder.Append($", Date_From = ");
            Builder.Append(Date_From.ToString());
            Builder.Append($", Date_Till = ");
            Builder.Append(Date_Till.ToString());
            Builder.Append($", Updated_By_UserReferenceCode = ");
            Builder.Append(Updated_By_UserReferenceCode);
            Builder.Append($", Updated_At = ");
            Builder.Append(Updated_At.ToString());
            return true;
        }

    }
}
