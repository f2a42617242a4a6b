/*
 * Reads city rows from the legacy MCity table and turns each into a City record. ListAsync sends
 * its query and the Parser method to LegacyParser.ListAsync, which applies Parser to each row it
 * reads. It then drops any record whose Id is still the default value. Parser looks up each column
 * by a name taken from Strings, so those names and the query's column aliases must stay in step.
 */
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.JalmeVan.Legacy
{
    internal record City : LegacyBase<long>
    {
        public required string Subject { get; init; }
        public required string State { get; init; }
        public required long County_Id { get; init; }
        /// <summary>Gets an expression that prints the values of objects within this instance rather than the instance itself.</summary>
        /// <param name="Builder">The builder that is being used for debugger display.</param>
        /// <returns>The appended output builder from <paramref name="Builder"/>.</returns>
        public override global::System.DisplayBuilder GetDebuggerDisplayBuilder(global::System.DisplayBuilder Builder) { return base.GetDebuggerDisplayBuilder(Builder).Data.Add((IEnumerable<string?>)[this.Subject, this.State]); }

        /// <summary>
        /// Builds one City from the current row. Raw_Content also receives every column value of
        /// that row, so data that has no named property is still carried along.
        /// </summary>
        private static City Parser(DataReaderParserContext Context)
        {
            return new()
            {
                Id = Context.TryParseLong(Strings.CityId),
                Subject = Context.TryParseString(Strings.CitySubject),
                State = Context.TryParseString(Strings.CityState),
                County_Id = Context.TryParseLong(Strings.CityCounty_Id),
                Raw_Content = Context.TryParseAllValues(),
            };
        }

        public static IAsyncEnumerable<City> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            const string sql = @"Select
    Id As City_Id,
    Subject As City_Subject,
    State As City_State,
    County_Id As City_County_Id
From MCity;";
            // WhereIdIsNotDefaultAsync removes records whose Id equals the default for long, which
            // is 0. No City with Id 0 is yielded.
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token).WhereIdIsNotDefaultAsync();
        }
    }

}
