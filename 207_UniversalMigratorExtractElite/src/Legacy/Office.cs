/*
 * Reads office, practice area, related party contact and contact type rows from a legacy database
 * into immutable records. Each record type pairs a private Parser, which maps named columns of one
 * row onto its required init properties, with a static ListAsync that hands that parser and a
 * query statement to LegacyParser.ListAsync. Each type also overrides GetDebuggerDisplayBuilder,
 * adding its own fields after whatever the base record contributes. Three types use string Ids;
 * RelatedPartyContact uses a long Id.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Elite.Legacy
{
    /// <summary>
    /// Office rows carry only an Id and a Subject, both read as strings by column name.
    /// </summary>
    internal record Office : LegacyRecord<string>
    {
        public required string Subject { get; init; }

        /// <summary>
        /// Extends the base display with Subject, so the debugger shows the office name next to the
        /// base record's output.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base
                .GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Subject);
        }

        /// <summary>
        /// The initializer must set every required property, so adding a required member fails to
        /// compile until Parser assigns it.
        /// </summary>
        private static Office Parser(DataReaderParserContext Context)
        {
            return new()
            {
                Id = Context.TryParseString("Id"),
                Subject = Context.TryParseString("Subject")
            };
        }

        /// <summary>
        /// Returns LegacyParser's stream directly, with Token forwarded to that call; nothing is
        /// queried inside this method itself.
        /// </summary>
        public static IAsyncEnumerable<Office> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            string Statement = "<office list query>";
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Statement, Token);
        }
    }



    internal record PracticeArea : LegacyRecord<string>
    {
        public required string DisplayNumber { get; init; }
        public required string Subject { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base
                .GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Subject);
        }

        private static PracticeArea Parser(DataReaderParserContext Context)
        {
            // Id and DisplayNumber read the same Display_Number column, so they always hold equal
            // values; a row with Display_Number "12" yields Id "12" and DisplayNumber "12".
            return new()
            {
                Id = Context.TryParseString("Display_Number"),
                DisplayNumber = Context.TryParseString("Display_Number"),
                Subject = Context.TryParseString("Subject")
            };
        }

        public static IAsyncEnumerable<PracticeArea> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            string Statement = "<practice area list query>";
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Statement, Token);
        }
    }



    internal record RelatedPartyContact : LegacyRecord<long>
    {
        public required string Title { get; init; }
        public required string FirstName { get; init; }
        public required string LastName { get; init; }
        /// <summary>
        /// Both type ids are kept as strings, the same key type that RelatedPartyContactType uses
        /// for its Id.
        /// </summary>
        public required string TypeId1 { get; init; }
        public required string TypeId2 { get; init; }
        public required bool IsCompany { get; init; }
        public required DateTime? Created_At { get; init; }
        public required DateTime? Updated_At { get; init; }
        public required string Created_By { get; init; }
        public required string Updated_By { get; init; }

        /// <summary>
        /// Adds a Company flag only when IsCompany is true, then both name parts as data.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base
                .GetDebuggerDisplayBuilder(Builder)
                .Type.AddFlag(IsCompany, "Company")
                .Data.Add(FirstName, LastName);
        }

        private static RelatedPartyContact Parser(DataReaderParserContext Context)
        {
            return new()
            {
                Id = Context.TryParseLong("Related_Party_Contact_Id"),
                Title = Context.TryParseString("Title"),
                FirstName = Context.TryParseString("First_Name"),
                LastName = Context.TryParseString("Last_Name"),
                IsCompany = !Context.TryParseBoolYN("Natural_Person_YN"),
                TypeId1 = Context.TryParseString("Related_Party_Contact_Type_Id_1"),
                TypeId2 = Context.TryParseString("Related_Party_Contact_Type_Id_2"),

                Created_At = Context.TryParseDateTime("Created_At").OldIsNull(),
                Updated_At = Context.TryParseDateTime("Updated_At").OldIsNull(),

                Created_By = Context.TryParseString("Created_By"),
                Updated_By = Context.TryParseString("Updated_By")
            };
        }

        public static IAsyncEnumerable<RelatedPartyContact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            string Statement = "<related party contact list query>";
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Statement, Token);
        }
    }



    /// <summary>
    /// Lookup of contact types keyed by Related_Party_Contact_Type_Id, with a Subject for display.
    /// </summary>
    internal record RelatedPartyContactType : LegacyRecord<string>
    {
        public required string Subject { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base
                .GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Subject);
        }

        private static RelatedPartyContactType Parser(DataReaderParserContext Context)
        {
            return new()
            {
                Id = Context.TryParseString("Related_Party_Contact_Type_Id"),
                Subject = Context.TryParseString("Subject")
            };
        }

        /// <summary>
        /// Same pattern as the other ListAsync methods: the parser and statement go to
        /// LegacyParser.ListAsync unchanged.
        /// </summary>
        public static IAsyncEnumerable<RelatedPartyContactType> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            string Statement = "<related party contact type list query>";
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Statement, Token);
        }
    }
}
