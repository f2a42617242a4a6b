/*
 * Loads matter notes from the legacy TrialWorks database as immutable records holding two optional
 * matter links, a date, a subject, a description, and who created and last updated the note and
 * when. ListAsync hands the query constant and the private Parser to LegacyParser.ListAsync.
 * Parser maps each column, passing the matter ids and the note date through the ZeroOrLessIsNull
 * and OldIsNull helpers before storing them.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static UniversalMigrator.Extract.TrialWorks.Legacy.TrialWorksStrings;

namespace UniversalMigrator.Extract.TrialWorks.Legacy;

internal record MatterNote_Note : LegacyRecord<long>, IEquatable<MatterNote_Note>
    {
        /// <summary>
        /// Both matter links are nullable, so a note can have either id, both, or neither once
        /// Parser has run ZeroOrLessIsNull on them.
        /// </summary>
        public required long? MatterId_CaseTable { get; init; }
        public required long? MatterId_Intake { get; init; }
        public required DateTime? Date { get; init; }
        public required string? Subject { get; init; }
        public required string? Description { get; init; }
        public required DateTime? Created_At { get; init; }
        public required DateTime? Updated_At { get; init; }
        public required string? Created_By_Name { get; init; }
        public required string? Updated_By_Name { get; init; }
        
        #region Display

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
         => base
                .GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Subject);

        #endregion
            
         #region Parser

        static MatterNote_Note Parser(DataReaderParserContext Context)
            => new ()
            {
                Id = Context.TryParseLong(MatterNote_Note_Id),
                MatterId_CaseTable = Context.TryParseLong(MatterNote_Note_MatterId_CaseTable).ZeroOrLessIsNull(),
                MatterId_Intake = Context.TryParseLong(MatterNote_Note_MatterId_Intake).ZeroOrLessIsNull(),
                Date = Context.TryParseDateTime(MatterNote_Note_Date).OldIsNull(default(DateTime?)),
                Subject = Context.TryParseString(MatterNote_Note_Subject, true),
                Description = Context.TryParseString(MatterNote_Note_Description, true),
                Created_At = Context.TryParseDateTime(MatterNote_Note_Date),
                Created_By_Name = Context.TryParseString(MatterNote_Note_Created_By_Name, true),
                Updated_At = Context.TryParseDateTime(MatterNote_Note_Updated_At),
                Updated_By_Name = Context.TryParseString(MatterNote_Note_Updated_By_Name, true)            };

        /// <summary>
        /// The query constant and Parser go to LegacyParser.ListAsync, and its sequence is returned
        /// without being awaited.
        /// </summary>
        public static IAsyncEnumerable<MatterNote_Note> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            var Query = MatterNote_Note_Query;
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
        }
        
        #endregion
    }
