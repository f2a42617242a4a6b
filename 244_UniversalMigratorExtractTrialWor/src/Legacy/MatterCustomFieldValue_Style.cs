/*
 * Loads one case-style record per matter from the legacy TrialWorks database, holding the parties,
 * case number, title, caption, court details, judge, clerk, coordinator and arbitrator as optional
 * text. ListAsync pairs the query text from TrialWorksStrings with the private Parser and hands
 * both to LegacyParser.ListAsync, returning its asynchronous sequence. Parser builds one record
 * from a DataReaderParserContext, reading each column by a name constant imported statically from
 * TrialWorksStrings. The debugger display adds the caption to what the base record shows.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static UniversalMigrator.Extract.TrialWorks.Legacy.TrialWorksStrings;

namespace UniversalMigrator.Extract.TrialWorks.Legacy;

/// <summary>
/// Every property is required and init-only, so each one must be set in Parser's object
/// initializer, and a new property that Parser does not set stops the build; Id comes from
/// LegacyRecord&lt;long&gt; and is set there as well.
/// </summary>
internal record MatterCustomFieldValue_Style : LegacyRecord<long>, IEquatable<MatterCustomFieldValue_Style>
    {
        /// <summary>
        /// MatterId is the only non-nullable property declared here; all the text fields accept
        /// null.
        /// </summary>
        public required long MatterId { get; init; }
        public required string? Plaintiff_Name { get; init; }
        public required string? Defendant_Name { get; init; }
        public required string? CourtCase_Number { get; init; }
        public required string? CourtCase_Title { get; init; }
        public required string? CourtCase_Caption { get; init; }
        public required string? Judge_Name { get; init; }
        public required string? Court_Address { get; init; }
        public required string? CourtCase_Jurisdiction { get; init; }
        public required string? Court_RoomNumber { get; init; }
        public required string? ThirdParty_Name { get; init; }
        public required string? ThirdPartyDefendant_Name { get; init; }
        public required string? ThirdParty_CaseNumber { get; init; }
        public required string? Court_City { get; init; }
        public required string? Clerk_Name { get; init; }
        public required string? Coordinator_Name { get; init; }
        public required string? Court_Name { get; init; }
        public required string? Court_Division { get; init; }
        public required string? Court_Region { get; init; }
        public required string? Court_PostalCode { get; init; }
        public required string? Arbitrator_Name { get; init; }
        
        #region Display

        /// <summary>
        /// The base builder runs first, so its entries come before the caption, which is added even
        /// when it is null.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
         => base
                .GetDebuggerDisplayBuilder(Builder)
                .Data.Add(CourtCase_Caption);

        #endregion
            
         #region Parser

        /// <summary>
        /// Parser is private and static, so ListAsync is the only way this type reads rows; every
        /// text column goes through TryParseString with the same second argument, true, so a new
        /// text column should follow that pattern.
        /// </summary>
        static MatterCustomFieldValue_Style Parser(DataReaderParserContext Context)
            => new ()
            {
                Id = Context.TryParseLong(MatterCustomFieldValue_Style_Id),
                MatterId = Context.TryParseLong(MatterCustomFieldValue_Style_MatterId),
                Plaintiff_Name = Context.TryParseString(MatterCustomFieldValue_Style_Plaintiff_Name, true),
                Defendant_Name = Context.TryParseString(MatterCustomFieldValue_Style_Defendant_Name, true),
                CourtCase_Number = Context.TryParseString(MatterCustomFieldValue_Style_CourtCase_Number, true),
                CourtCase_Title = Context.TryParseString(MatterCustomFieldValue_Style_CourtCase_Title, true),
                CourtCase_Caption = Context.TryParseString(MatterCustomFieldValue_Style_CourtCase_Caption, true),
                Judge_Name = Context.TryParseString(MatterCustomFieldValue_Style_Judge_Name, true),
                Court_Address = Context.TryParseString(MatterCustomFieldValue_Style_Court_Address, true),
                CourtCase_Jurisdiction = Context.TryParseString(MatterCustomFieldValue_Style_CourtCase_Jurisdiction, true),
                Court_RoomNumber = Context.TryParseString(MatterCustomFieldValue_Style_Court_RoomNumber, true),
                ThirdParty_Name = Context.TryParseString(MatterCustomFieldValue_Style_ThirdParty_Name, true),
                ThirdPartyDefendant_Name = Context.TryParseString(MatterCustomFieldValue_Style_ThirdPartyDefendant_Name, true),
                ThirdParty_CaseNumber = Context.TryParseString(MatterCustomFieldValue_Style_ThirdParty_CaseNumber, true),
                Court_City = Context.TryParseString(MatterCustomFieldValue_Style_Court_City, true),
                Clerk_Name = Context.TryParseString(MatterCustomFieldValue_Style_Clerk_Name, true),
                Coordinator_Name = Context.TryParseString(MatterCustomFieldValue_Style_Coordinator_Name, true),
                Court_Name = Context.TryParseString(MatterCustomFieldValue_Style_Court_Name, true),
                Court_Division = Context.TryParseString(MatterCustomFieldValue_Style_Court_Division, true),
                Court_Region = Context.TryParseString(MatterCustomFieldValue_Style_Court_Region, true),
                Court_PostalCode = Context.TryParseString(MatterCustomFieldValue_Style_Court_PostalCode, true),
                Arbitrator_Name = Context.TryParseString(MatterCustomFieldValue_Style_Arbitrator_Name, true)            };

        /// <summary>
        /// Nothing is awaited here: the sequence comes straight from LegacyParser, and the
        /// cancellation token is passed on to it unchanged.
        /// </summary>
        public static IAsyncEnumerable<MatterCustomFieldValue_Style> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            // The column-name constants that Parser reads must match the columns this query
            // selects.
            var Query = MatterCustomFieldValue_Style_Query;
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
        }
        
        #endregion
    }
