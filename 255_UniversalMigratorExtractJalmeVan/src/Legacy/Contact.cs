/*
 * Reads the rows of the legacy tempCon table, ordered by tempId, into immutable Contact records.
 * ListAsync builds the query and hands it to LegacyParser.ListAsync together with the private
 * Parser as the row-mapping delegate. It then filters the resulting async stream through
 * WhereIdIsNotDefaultAsync before returning it. Parser maps source column names onto properties,
 * turns the type column into a ContactKind through ContactKinds.Parse and keeps all row values in
 * Raw_Content.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.JalmeVan.Legacy
{
    /// <summary>
    /// Every declared property is required and init-only, so any object initializer must set each
    /// one; Parser does so, and also sets the inherited Id and Raw_Content.
    /// </summary>
    internal record Contact : LegacyBase<long>
    {
        public required ContactKind ContactKind { get; init; }
        public required bool IsArchived { get; init; }
        public required long Priority { get; init; }
        public required string? AttentionTo { get; init; }
        public required string? FullName { get; init; }
        public required string? LastName { get; init; }
        public required string? FirstName { get; init; }
        public required string? Title { get; init; }
        public required string? Street_1 { get; init; }
        public required string? Street_2 { get; init; }
        /// <summary>
        /// City, county, category and language references are kept as raw long ids read with
        /// TryParseLong; nothing here resolves them to other records.
        /// </summary>
        public required long City_Id { get; init; }
        public required string? State { get; init; }
        public required string? PostalCode { get; init; }
        public required long County_Id { get; init; }
        public required long ContactCategory_Id { get; init; }
        public required string? Suffix { get; init; }
        /// <summary>
        /// Created_At and Custom_Contact_Birth_Date pass through ParsingExtensions.OldIsNull with
        /// default(DateOnly?), whereas Custom_Contact_MedicareReceived takes TryParseCustomDate's
        /// result directly.
        /// </summary>
        public required DateOnly? Created_At { get; init; }
        public required string? Photo_Path { get; init; }
        public required long Mportal { get; init; }
        public required long Hashed { get; init; }
        public required long Specialaz { get; init; }
        public required string? SpecialazName { get; init; }
        public required long Azsite { get; init; }
        public required string? Custom_Contact_SocialSecurityNumber { get; init; }
        public required string? Custom_Contact_Occupation { get; init; }
        public required string? Custom_Contact_Salutation { get; init; }
        public required bool Custom_Contact_IsTagged { get; init; }
        public required string? Custom_Contact_Qualifier { get; init; }
        public required long Custom_Contact_Language_Id { get; init; }
        public required string? Custom_Contact_ClaimNumber { get; init; }
        public required DateOnly? Custom_Contact_MedicareReceived { get; init; }
        public required bool Custom_Contact_NoEmail { get; init; }
        public required string? Custom_Contact_MedicareId { get; init; }
        public required string? Custom_Contact_DriversLicense_Number { get; init; }
        public required string? Custom_Contact_GenderReferenceCode { get; init; }
        public required DateOnly? Custom_Contact_Birth_Date { get; init; }
        public required string? Note { get; init; }
        public required string? Memo { get; init; }

        /// <summary>
        /// Starts from the base display, then adds the contact kind under Type and the full name
        /// under Data.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Type.Add(ContactKind).Data.Add(FullName);

        /// <summary>
        /// Column names differ from property names, for example "add" feeds Street_1, "count_ID"
        /// feeds County_Id and "Languag_Id" feeds Custom_Contact_Language_Id. Renaming a source
        /// column therefore means changing the string literal here, not the property. Every string
        /// column is read with the second argument true, and Raw_Content takes all values of the
        /// row in addition to the mapped fields.
        /// </summary>
        private static Contact Parser(DataReaderParserContext Context)
        => new Contact
        {
            Id = Context.TryParseLong("tempId"),
            ContactCategory_Id = Context.TryParseLong("Category_ID"),
            ContactKind = ContactKinds.Parse(Context.TryParseString("typeShortD", true)),
            IsArchived = Context.TryParseBool("isArchive"),
            Priority = Context.TryParseLong("priority"),
            Title = Context.TryParseString("title", true),
            FullName = Context.TryParseString("name", true),
            LastName = Context.TryParseString("orgLastName", true),
            FirstName = Context.TryParseString("orgFirstName", true),
            Suffix = Context.TryParseString("orgSuffix", true),
            Photo_Path = Context.TryParseString("photoPath", true),
            AttentionTo = Context.TryParseString("attn", true),
            Street_1 = Context.TryParseString("add", true),
            Street_2 = Context.TryParseString("add2", true),
            City_Id = Context.TryParseLong("city_ID"),
            State = Context.TryParseString("state", true),
            PostalCode = Context.TryParseString("zip", true),
            County_Id = Context.TryParseLong("count_ID"),
            Created_At = ParsingExtensions.OldIsNull(Context.TryParseCustomDate("Date"), default(DateOnly?)),
            Mportal = Context.TryParseLong("mportal"),
            Hashed = Context.TryParseLong("hashed"),
            Specialaz = Context.TryParseLong("specialaz"),
            SpecialazName = Context.TryParseString("specialazName", true),
            Azsite = Context.TryParseLong("azsite"),
            Custom_Contact_Language_Id = Context.TryParseLong("Languag_Id"),
            Custom_Contact_IsTagged = Context.TryParseBool("isTagged"),
            Custom_Contact_Qualifier = Context.TryParseString("qualifier", true),
            Custom_Contact_MedicareReceived = Context.TryParseCustomDate("medicareReceived"),
            Custom_Contact_NoEmail = Context.TryParseBool("noEmail"),
            Custom_Contact_MedicareId = Context.TryParseString("medicareId", true),
            Custom_Contact_Salutation = Context.TryParseString("SALUTATION", true),
            Custom_Contact_Occupation = Context.TryParseString("OCCU", true),
            Custom_Contact_ClaimNumber = Context.TryParseString("claimNumber", true),
            Custom_Contact_DriversLicense_Number = Context.TryParseString("DLNUM", true),
            Custom_Contact_SocialSecurityNumber = Context.TryParseString("SSNUM", true),
            Custom_Contact_GenderReferenceCode = Context.TryParseString("GENDER", true),
            Custom_Contact_Birth_Date = ParsingExtensions.OldIsNull(Context.TryParseCustomDate("BIRTHDATE"), default(DateOnly?)),
            Memo = Context.TryParseString("memo", true),
            Note = Context.TryParseString("note", true),
            Raw_Content = Context.TryParseAllValues()
        };

        public static IAsyncEnumerable<Contact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            // SELECT * lets TryParseAllValues see every column, not only the mapped ones. ORDER BY
            // tempId makes the stream come back in ascending Id order.
            var SQL = $"SELECT * FROM tempCon ORDER BY tempId";

            // Nothing is awaited here; the caller receives the composed async sequence and the
            // token is forwarded to LegacyParser.ListAsync.
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token)
                                .WhereIdIsNotDefaultAsync();
        }
    }
}
