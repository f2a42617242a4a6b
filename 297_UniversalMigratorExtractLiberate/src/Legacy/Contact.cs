/*
 * Reads rows from the mdb_contact table into immutable Contact records. ListAsync holds a fixed
 * SQL query and passes it, with the private Parser, to LegacyParser.ListAsync, which returns the
 * records as an async stream. Parser looks up each value by the column alias the query gives it.
 * An alias renamed in the SQL must therefore also be renamed in Parser, or that property is read
 * from a column that no longer exists.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Liberate.Legacy;

/// <summary>
/// Keyed by a long contact id through LegacyRecord&lt;long&gt;. Every property is required and
/// init-only, so an instance must be built in a single object initializer, as Parser does.
/// </summary>
internal record Contact : LegacyRecord<long>
{
    required public ContactType Type { get; init; }
    required public string LastName { get; init; }
    required public string FirstName { get; init; }
    required public string Prefix { get; init; }
    required public string Initials { get; init; }
    required public string MiddleName { get; init; }
    required public DateTime? Custom_DateOfBirth { get; init; }
    required public string Custom_NationalInsuranceNumber { get; init; }
    required public string Gender { get; init; }
    required public string Job_Title { get; init; }
    required public string Job_Description { get; init; }
    required public string Employer_Name { get; init; }
    required public string Notes { get; init; }
    required public string Custom_Nickname { get; init; }
    required public string Custom_SpouseName { get; init; }

    /// <summary>
    /// Appends first, middle and last name, in that order, after whatever the base record already
    /// put in the debugger display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add([FirstName, MiddleName, LastName]);
    }

    /// <summary>
    /// Maps one result row to a Contact by column alias. The ! operators only quiet
    /// nullable-analysis warnings and do no runtime check, so a null returned by TryParseString is
    /// stored as it is. The picklist id is turned into a ContactType through ContactTypes.Parse.
    /// The date of birth passes through OldIsNull before it is stored as a nullable DateTime.
    /// </summary>
    private static Contact Parser(DataReaderParserContext Context)
    {
        return new Contact
        {
            // Base
            Id = Context.TryParseLong("contactid"),
        
            // Custom
            Type = ContactTypes.Parse(Context.TryParseLong("contacttype_picklist_id")),
            LastName = Context.TryParseString("lastname")!,
            FirstName = Context.TryParseString("firstname")!,
            Prefix = Context.TryParseString("title")!,
            Initials = Context.TryParseString("initial")!,
            MiddleName = Context.TryParseString("middlename")!,
            Custom_DateOfBirth = Context.TryParseDateTime("customfielddataid_1060")!.OldIsNull(),
            Custom_NationalInsuranceNumber = Context.TryParseString("customfielddataid_1062")!,
            Gender = Context.TryParseString("customfielddataid_1085")!,
            Job_Title = Context.TryParseString("jobstitle")!,
            Job_Description = Context.TryParseString("jobsdescription")!,
            Employer_Name = Context.TryParseString("employercompany")!,
            Notes = Context.TryParseString("description")!,
            Custom_Nickname = Context.TryParseString("customfielddataid_1650")!,
            Custom_SpouseName = Context.TryParseString("customfielddataid_1063")!,
        };
    }

    /// <summary>
    /// Passes the connection string, connection type and Token unchanged to LegacyParser, together
    /// with Parser and the SQL below.
    /// </summary>
    public static IAsyncEnumerable<Contact> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // Id columns are cast with AsInt in SQL and read back as long by Parser. The WHERE clause
        // keeps only rows whose lastname compares strictly between the strings built from code
        // points 65000 and 100000 and whose eos equals 0. Results come ordered by contactid.
        const string SQL =
            """
            SELECT
                mdb_contact.contactid.AsInt() AS contactid,
            
                -- Custom
                mdb_contact.contacttype_picklist_id.AsInt() AS contacttype_picklist_id,
                mdb_contact.lastname AS lastname,
                mdb_contact.firstname AS firstname,
                mdb_contact.title AS title,
                mdb_contact.initial AS initial,
                mdb_contact.middlename AS middlename,
                                
                mdb_contact.customfielddataid_1060 AS customfielddataid_1060,
                mdb_contact.customfielddataid_1062 AS customfielddataid_1062,
                mdb_contact.customfielddataid_1085 AS customfielddataid_1085,
                mdb_contact.customfielddataid_1650 AS customfielddataid_1650,
                mdb_contact.customfielddataid_1063 AS customfielddataid_1063,
                        
                mdb_contact.jobstitle AS jobstitle,
                mdb_contact.jobsdescription AS jobsdescription,
                mdb_contact.employercompany AS employercompany,
                mdb_contact.description AS description
                            
            FROM
                mdb_contact
            WHERE
                ConvertFromUTF32(65000) < mdb_contact.lastname 
                AND mdb_contact.lastname < ConvertFromUTF32(100000)
                AND mdb_contact.eos = 0
            ORDER BY
                mdb_contact.contactid
            """;

        return LegacyParser.ListAsync<Contact>(
            ConnectionString,
            ConnectionType,
            Parser,
            SQL,
            Token);
    }
}
