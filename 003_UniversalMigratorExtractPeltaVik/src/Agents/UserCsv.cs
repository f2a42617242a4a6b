/*
 * Defines the parsed user row and the cache that produces it. UserCsvCache takes the raw rows from
 * Cache.Values and parses each one into a UserCsv, using the parser built from the optional
 * UserCsvConfiguration.
 */
using System.Collections.Generic;
using System.Collections.Immutable;

using CsvHelper;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Csv;
using UniversalMigrator.Extract.Csv.Agents;

namespace UniversalMigrator.Extract.PeltaVik.Agents
{
    public record UserCsv : DisplayRecord
    {
        public string User_Id { get; init; } = default!;

        public string User_FullName { get; init; } = default!;

        public bool User_Enabled { get; init; }

        public string User_Email { get; init; } = default!;

        /// <summary>
        /// The debugger display shows the user id as the identifier, the full name as data and the
        /// email as a trailing postfix.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(User_Id)
            .Data.Add(User_FullName)
            .Postfix.Add(User_Email);
    }

    internal class UserCsvCache : ParsedCsvValuesCache<UserCsv, UserDynamicCsvCache>
    {
        public required Include_Value<UserCsvConfiguration> Config { protected get; init; }

        /// <summary>
        /// When TryGetValue yields null, the null-conditional passes a null parser instead of
        /// calling GetParser.
        /// </summary>
        protected override IAsyncEnumerable<UserCsv> GetValuesAsync()
            => GetRecordsAsync(
                Config.TryGetValue()?.GetParser(),
                Cache.Values);
    }
}
