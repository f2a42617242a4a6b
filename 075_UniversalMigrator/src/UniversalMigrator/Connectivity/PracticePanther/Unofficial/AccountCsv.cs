/*
 * Maps each row of the contact CSV export to an immutable record, binding each property to a
 * column header through its CsvColumn attribute and starting every column at the inherited Default
 * value. Through IHasId, a row's id is its URL column, and the debugger view shows the display
 * name followed by that URL.
 */
using System;
using CsvHelper;

namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial
{
    [CsvRecord]
    public partial record AccountCsv : DisplayRecord, IHasId<string>
    {
        /// <summary>
        /// DisplayName and the URL column are non-nullable while the Contact columns are nullable;
        /// the debugger display reads both.
        /// </summary>
        [CsvColumn("Display Name")]
        public string DisplayName { get; init; } = Default;

        /// <summary>
        /// The attribute text is the header that is matched, so renaming the property leaves the
        /// column binding unchanged, but editing the quoted header changes it.
        /// </summary>
        [CsvColumn("Contact: Number")]
        public string? Contact_Number { get; init; } = Default;

        [CsvColumn("Contact: CompanyName")]
        public string? Contact_Company_Name { get; init; } = Default;

        [CsvColumn("Contact: FirstName")]
        public string? Contact_FirstName { get; init; } = Default;

        [CsvColumn("Contact: MiddleName")]
        public string? Contact_MiddleName { get; init; } = Default;

        [CsvColumn("Contact: LastName")]
        public string? Contact_LastName { get; init; } = Default;

        [CsvColumn("Contact: Email")]
        public string? Contact_Email { get; init; } = Default;

        [CsvColumn("Contact: HomeNumber")]
        public string? Contact_Phone_Home { get; init; } = Default;

        [CsvColumn("Contact: MobileNumber")]
        public string? Contact_Phone_Mobile { get; init; } = Default;

        [CsvColumn("Contact: OfficeNumber")]
        public string? Contact_Phone_Office { get; init; } = Default;

        [CsvColumn("Contact: FaxNumber")]
        public string? Contact_Phone_Fax { get; init; } = Default;

        [CsvColumn("Contact: Street1")]
        public string? Contact_Address_Street1 { get; init; } = Default;

        [CsvColumn("Contact: Street2")]
        public string? Contact_Address_Street2 { get; init; } = Default;

        [CsvColumn("Contact: City")]
        public string? Contact_Address_City { get; init; } = Default;

        [CsvColumn("Contact: ProvinceState")]
        public string? Contact_Address_Region { get; init; } = Default;

        [CsvColumn("Contact: Country")]
        public string? Contact_Address_Country { get; init; } = Default;

        [CsvColumn("Contact: ZipPostalCode")]
        public string? Contact_Address_PostalCode { get; init; } = Default;

        [CsvColumn("Contact: ContactNotes")]
        public string? Contact_Notes { get; init; } = Default;

        [CsvColumn("Contact: CompanyNotes")]
        public string? Contact_Company_Notes { get; init; } = Default;

        [CsvColumn("Contact: Website")]
        public string? Contact_Website { get; init; } = Default;

        [CsvColumn("Contact: AssignedTo")]
        public string? Contact_AssignedTo { get; init; } = Default;

        [CsvColumn("Contact: Tags")]
        public string? Contact_Tags { get; init; } = Default;

        [CsvColumn("URL")]
        public string Contact_Url { get; init; } = Default;

        /// <summary>
        /// Explicit implementation: Id is reachable only through IHasId&lt;string&gt; and equals
        /// the URL column, so two rows with the same URL share one id.
        /// </summary>
        string IHasId<string>.Id => Contact_Url;

        /// <summary>
        /// Reads no instance data and only prefixes the argument with a fixed string, e.g. "abc"
        /// gives "ID_PREFIXabc".
        /// </summary>
        public static string GetId(string Guid)
        {
            return "ID_PREFIX" + Guid;
        }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // The base output comes first; then the display name is appended as data and the URL
            // as a postfix.
            return base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(DisplayName)
                .Postfix.Add(Contact_Url);
        }
    }
}
