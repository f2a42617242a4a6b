/*
 * Reads every row of the legacy contacts table into Contact records. ListAsync passes a fixed SQL
 * query and the private Parser to LegacyParser.ListAsync, which returns the records as an async
 * sequence. Parser looks up each value by property name, so it depends on the query's column
 * aliases matching those names exactly. The debugger display shows the three name parts and the
 * email.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Selrelin.Legacy
{
    /// <summary>
    /// The key is a long held in the inherited Id. Every property is required, so any new property
    /// must also be set in Parser's object initializer, or the code will not compile.
    /// </summary>
    internal record Contact : LegacyRecord<long>
    {
        public required string First_Name { get; init; }
        public required string Middle_Name { get; init; }
        public required string Last_Name { get; init; }
        public required string Extra_Name { get; init; }
        public required string Alt_Name { get; init; }
        public required string Title { get; init; }
        public required string Address_Line1 { get; init; }
        public required string Address_Line2 { get; init; }
        public required string Address_City { get; init; }
        public required string Address_Region { get; init; }
        public required string Address_PostalCode { get; init; }
        public required string Address_County { get; init; }
        public required string Phone1_AreaCode { get; init; }
        public required string Phone1_Number { get; init; }
        public required string Phone1_Notes { get; init; }
        public required string Phone2_AreaCode { get; init; }
        public required string Phone2_Number { get; init; }
        public required string Phone2_Notes { get; init; }
        public required string Email { get; init; }
        public required string Org { get; init; }
        /// <summary>
        /// Birth_Date is the only nullable member; every other property is a non-nullable string.
        /// </summary>
        public required DateTime? Birth_Date { get; init; }
        public required string SSN { get; init; }
        public required string LanguageId { get; init; }
        public required string GenderId { get; init; }
        public required string EthnicityId { get; init; }
        public required string MaritalId { get; init; }
        public required string Notes { get; init; }
        /// <summary>
        /// The base display comes first, then the three name parts as data, then the email as a
        /// postfix. The array already converts to IEnumerable&lt;string&gt;, so the cast only
        /// decides which Add overload receives it.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
           => base.GetDebuggerDisplayBuilder(Builder)
                  .Data.Add((IEnumerable<string>)new[] { First_Name, Middle_Name, Last_Name })
                  .Postfix.Add(Email);

        /// <summary>
        /// Every lookup uses nameof of the target property, so renaming a property means renaming
        /// its alias in the query too. The null-forgiving operator only silences the compiler: a
        /// null from TryParseString is still stored in the non-nullable string.
        /// </summary>
        private static Contact Parser(DataReaderParserContext Context)
            => new()
            {
                Id = Context.TryParseLong(nameof(Id)),
                First_Name = Context.TryParseString(nameof(First_Name))!,
                Middle_Name = Context.TryParseString(nameof(Middle_Name))!,
                Last_Name = Context.TryParseString(nameof(Last_Name))!,
                Extra_Name = Context.TryParseString(nameof(Extra_Name))!,
                Alt_Name = Context.TryParseString(nameof(Alt_Name))!,
                Title = Context.TryParseString(nameof(Title))!,
                Address_Line1 = Context.TryParseString(nameof(Address_Line1))!,
                Address_Line2 = Context.TryParseString(nameof(Address_Line2))!,
                Address_City = Context.TryParseString(nameof(Address_City))!,
                Address_Region = Context.TryParseString(nameof(Address_Region))!,
                Address_PostalCode = Context.TryParseString(nameof(Address_PostalCode))!,
                Address_County = Context.TryParseString(nameof(Address_County))!,
                Phone1_AreaCode = Context.TryParseString(nameof(Phone1_AreaCode))!,
                Phone1_Number = Context.TryParseString(nameof(Phone1_Number))!,
                Phone1_Notes = Context.TryParseString(nameof(Phone1_Notes))!,
                Phone2_AreaCode = Context.TryParseString(nameof(Phone2_AreaCode))!,
                Phone2_Number = Context.TryParseString(nameof(Phone2_Number))!,
                Phone2_Notes = Context.TryParseString(nameof(Phone2_Notes))!,
                Email = Context.TryParseString(nameof(Email))!,
                Org = Context.TryParseString(nameof(Org))!,
                Birth_Date = Context.TryParseDateTime(nameof(Birth_Date)).OldIsNull(null),
                SSN = Context.TryParseString(nameof(SSN))!,
                LanguageId = Context.TryParseString(nameof(LanguageId))!,
                GenderId = Context.TryParseString(nameof(GenderId))!,
                EthnicityId = Context.TryParseString(nameof(EthnicityId))!,
                MaritalId = Context.TryParseString(nameof(MaritalId))!,
                Notes = Context.TryParseString(nameof(Notes))!
            };

        public static IAsyncEnumerable<Contact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            // Each legacy column is aliased to the exact property name that Parser looks up. Some
            // source names differ from their properties, for example phone1_note maps to
            // Phone1_Notes and race maps to EthnicityId, so change the alias rather than the
            // column name when renaming. The query has no WHERE or ORDER BY, so it reads the whole
            // table in the database's own order.
            const String query = """
            SELECT
                [id] AS [Id],
                [first_name] AS [First_Name],
                [middle_name] AS [Middle_Name],
                [last_name] AS [Last_Name],
                [extra_name] AS [Extra_Name],
                [alt_name] AS [Alt_Name],
                [title] AS [Title],
                [address_line1] AS [Address_Line1],
                [address_line2] AS [Address_Line2],
                [address_city] AS [Address_City],
                [address_region] AS [Address_Region],
                [address_postalcode] AS [Address_PostalCode],
                [address_county] AS [Address_County],
                [phone1_areacode] AS [Phone1_AreaCode],
                [phone1_number] AS [Phone1_Number],
                [phone1_note] AS [Phone1_Notes],
                [phone2_areacode] AS [Phone2_AreaCode],
                [phone2_number] AS [Phone2_Number],
                [phone2_note] AS [Phone2_Notes],
                [email] AS [Email],
                [org] AS [Org],
                [bday_date] AS [Birth_Date],
                [ssn] AS [SSN],
                [language] AS [LanguageId],
                [gender] AS [GenderId],
                [race] AS [EthnicityId],
                [maritial_status] AS [MaritalId],
                [note] AS [Notes]
            FROM [contacts]
            """;
            // Parser is passed as the mapping function and the cancellation token is handed
            // through unchanged. The query and parser are built here, and the sequence itself
            // comes from LegacyParser.
            return LegacyParser.ListAsync<Contact>(ConnectionString, ConnectionType, Parser, query, Token);
        }
    }
}
