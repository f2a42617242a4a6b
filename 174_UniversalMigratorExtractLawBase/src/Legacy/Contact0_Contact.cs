/*
 * Reads contact rows from a legacy database into records with a numeric Id and a single Name. It
 * follows the same pattern as the other legacy records: GetScript supplies the query, and
 * LegacyParser.ListAsync applies Parser to build each record.
 */
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using System.Collections.Immutable;
using System.Threading;

namespace UniversalMigrator.Extract.LawBase.Legacy
{
    #region Contact0_Contact

    internal partial record Contact0_Contact:LegacyRecord<long>
	{
		public string Name { get; init; } = string.Empty;

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base
                .GetDebuggerDisplayBuilder(Builder)
                .Data
                    .Add(Name);
        }

        private static Contact0_Contact Parser(DataReaderParserContext Context)
        {
            // Id is read as a long to match the LegacyRecord<long> key, and Name comes from the
            // column named Name.
            return new Contact0_Contact
            {
                Id = Context.TryParseLong(nameof(Id)),
                Name = Context.TryParseString(nameof(Name), true),
            };
        }
        public static IAsyncEnumerable<Contact0_Contact> ListAsync(
            string ConnectionString,
            DatabaseConnectionType ConnectionType,
            CancellationToken Token = default)
        {
            var Query = GetScript();

            return LegacyParser.ListAsync(
                ConnectionString,
                ConnectionType,
                Parser,
                Query,
                Token);
        }
    }

    #endregion

}
