/*
 * Extracts contacts from two legacy sources, attorneys and case participants, through one SQL
 * union and maps each result row to a Contact record. ListAsync builds the query and passes Parser
 * to LegacyParser.ListAsync. Parser looks up columns by their aliased names, so an alias in the
 * query and the matching name in Parser must change together. Each Contact gets a fixed list of
 * four postal addresses built from four groups of address columns in the same row. It also gets
 * custom field values and audit fields read through the parser context.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;
using System.Threading;
using UniversalMigrator.Data;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Prevail.Legacy;

/// <summary>
/// Each Contact is one row of the union. Id comes from the Id column, which holds ContactID for
/// attorney rows and ParticipantID for participant rows. The record's audit properties are assigned
/// by Parser alongside the contact fields.
/// </summary>
internal record Contact : EditableRecord
{
    /// <summary>
    /// Read from AttorneyContactFlag, which the query takes from ContactTypes.ContactTypeCode. It
    /// is not derived from which branch of the union a row came from.
    /// </summary>
    public required string Type { get; init; }
    /// <summary>
    /// Attorney rows take this from Attorneys.CompanyName and pass the filter only when it is not
    /// null and matches '%___%', which needs at least three characters. Participant rows take it
    /// from ParticipantCompanyName.
    /// </summary>
    public required string CompanyName { get; init; }
    /// <summary>
    /// For attorney rows the first, middle and last names are trimmed in SQL before they reach
    /// Parser.
    /// </summary>
    public required string FirstName { get; init; }
    public required string MiddleName { get; init; }
    public required string LastName { get; init; }
    /// <summary>
    /// Filled from the Title column. The query's separate Prefix alias, taken from NamePrefix, is
    /// not read by Parser.
    /// </summary>
    public required string Prefix { get; init; }
    /// <summary>
    /// Filled from the Litigation_title column, which attorney rows take from
    /// Attorneys.LitigationTitles.
    /// </summary>
    public required string Suffix { get; init; }
    /// <summary>
    /// Attorney rows take this from Attorney_Custom_Options.TextField1 and participant rows from
    /// ParticipantSSN.
    /// </summary>
    public required string SSN { get; init; }
    /// <summary>
    /// Attorney rows take this from Attorney_Custom_Options.DateField1 and participant rows from
    /// ParticipantDOB. Parser passes the parsed value through DefaultIsNull before storing it.
    /// </summary>
    public required DateOnly? DOB { get; init; }
    /// <summary>
    /// Attorney rows take this from DateField2, while the participant branch selects a literal null
    /// in this position.
    /// </summary>
    public required DateOnly? DOD { get; init; }
    /// <summary>
    /// Attorney rows take Notes from Attorneys.Comment_2.
    /// </summary>
    public required string Notes { get; init; }
    /// <summary>
    /// Built by Context.TryParseCustomFieldValues from the current row rather than from a column
    /// named in Parser.
    /// </summary>
    public required ImmutableDictionary<string, object> CustomFieldValues { get; init; }
    /// <summary>
    /// Holds exactly four entries in a fixed order: the main address from the Add columns, then the
    /// work, home and alternate-location addresses. An entry is created even when every column in
    /// its group is null, so an address can have all of its fields empty. Code that relies on
    /// position, such as treating the second entry as the work address, depends on this order.
    /// </summary>
    public required ImmutableArray<ContactPostalAddress> Addresses { get; init; }
    /// <summary>
    /// Adds Type to the debugger display built by the base record.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Type.Add(Type);
    /// <summary>
    /// Runs once per result row and fills every property from columns looked up by name. The !
    /// after each TryParseString call only affects compile-time nullability, so whatever the call
    /// returns, including null, is stored in the non-nullable property. Columns map to the four
    /// addresses in this order: Add1–Add3, City, State, Zip and Country to the first; WorkAdd* to
    /// the second; Home_* to the third; and Alt_loc_* to the fourth. For attorney rows, the home
    /// and alternate-location city and state both come from Attorneys.CompanyCity and CompanyState.
    /// </summary>
    private static Contact Parser(DataReaderParserContext Context) => new ()
    {
        Id = Context.TryParseId("Id"),
        Type = Context.TryParseString("AttorneyContactFlag",
                                      ValidateConnectionType: true)!,
        FirstName = Context.TryParseString("First_name",
                                           ValidateConnectionType: true)!,
        MiddleName = Context.TryParseString("Middle_name",
                                            ValidateConnectionType: true)!,
        LastName = Context.TryParseString("Last_name",
                                          ValidateConnectionType: true)!,
        Prefix = Context.TryParseString("Title",
                                        ValidateConnectionType: true)!,
        Suffix = Context.TryParseString("Litigation_title",
                                        ValidateConnectionType: true)!,
        CompanyName = Context.TryParseString("CompanyName",
                                             ValidateConnectionType: true)!,
        Notes = Context.TryParseString("Notes",
                                       ValidateConnectionType: true)!,
        DOB = Context.TryParseDateOnly("DOB").DefaultIsNull(),
        DOD = Context.TryParseDateOnly("DOD").DefaultIsNull(),
        SSN = Context.TryParseString("ssn",
                                     ValidateConnectionType: true)!,
        CustomFieldValues = Context.TryParseCustomFieldValues(),
        Addresses = [new ()
            {
                // Only the first address keeps the legacy Attention value; the other three get the
                // fixed label "Main Address".
                // The query selects no Attention column, so it is read only where the result has one.
                AttentionTo = Context.ColumnNames.Contains("Attention") ? Context.TryParseString("Attention",
                                                     ValidateConnectionType: true)! : null!,
                Street1 = Context.TryParseString("Add1",
                                                 ValidateConnectionType: true)!,
                Street2 = Context.TryParseString("Add2",
                                                 ValidateConnectionType: true)!,
                Street3 = Context.TryParseString("Add3",
                                                 ValidateConnectionType: true)!,
                City = Context.TryParseString("City",
                                              ValidateConnectionType: true)!,
                Region = Context.TryParseString("State",
                                                ValidateConnectionType: true)!,
                PostalCode = Context.TryParseString("Zip",
                                                    ValidateConnectionType: true)!,
                Country = Context.TryParseString("Country",
                                                 ValidateConnectionType: true)!
            },
            new ()
            {
                AttentionTo = "Main Address",
                Street1 = Context.TryParseString("WorkAdd1",
                                                 ValidateConnectionType: true)!,
                Street2 = Context.TryParseString("WorkAdd2",
                                                 ValidateConnectionType: true)!,
                Street3 = Context.TryParseString("WorkAdd3",
                                                 ValidateConnectionType: true)!,
                City = Context.TryParseString("WorkCity",
                                              ValidateConnectionType: true)!,
                Region = Context.TryParseString("WorkState",
                                                ValidateConnectionType: true)!,
                PostalCode = Context.TryParseString("WorkZip",
                                                    ValidateConnectionType: true)!,
                Country = Context.TryParseString("WorkCountry",
                                                 ValidateConnectionType: true)!,
            },
            new ()
            {
                AttentionTo = "Main Address",
                Street1 = Context.TryParseString("Home_address",
                                                 ValidateConnectionType: true)!,
                Street2 = Context.TryParseString("Home_address_2",
                                                 ValidateConnectionType: true)!,
                Street3 = Context.TryParseString("Home_address_3",
                                                 ValidateConnectionType: true)!,
                City = Context.TryParseString("Home_city",
                                              ValidateConnectionType: true)!,
                Region = Context.TryParseString("Home_state",
                                                ValidateConnectionType: true)!,
                // The union takes its names from the attorney branch, which selects no Home_zip.
                PostalCode = Context.ColumnNames.Contains("Home_zip") ? Context.TryParseString("Home_zip",
                                                    ValidateConnectionType: true)! : null!,
                Country = Context.TryParseString("Home_country",
                                                 ValidateConnectionType: true)!,
            },
            new ()
            {
                AttentionTo = "Main Address",
                Street1 = Context.TryParseString("Alt_loc_address",
                                                 ValidateConnectionType: true)!,
                Street2 = Context.TryParseString("Alt_loc_address_2",
                                                 ValidateConnectionType: true)!,
                Street3 = Context.TryParseString("Alt_loc_address_3",
                                                 ValidateConnectionType: true)!,
                City = Context.TryParseString("Alt_loc_city",
                                              ValidateConnectionType: true)!,
                Region = Context.TryParseString("Alt_loc_state",
                                                ValidateConnectionType: true)!,
                PostalCode = Context.TryParseString("Alt_loc_zip",
                                                    ValidateConnectionType: true)!,
                Country = Context.TryParseString("Alt_loc_country",
                                                 ValidateConnectionType: true)!,
            }
        ],
        Created_At = Context.TryParseCreatedAt("Created_At"),
        Created_By = Context.TryParseCreatedBy("Created_By"),
        Updated_At = Context.TryParseUpdatedAt("Updated_At"),
        Updated_By = Context.TryParseUpdatedBy("Updated_By")
    };
    /// <summary>
    /// Returns the contacts as an async sequence produced by LegacyParser.ListAsync. The query runs
    /// against the given connection string and connection type.
    /// </summary>
    public static IAsyncEnumerable<Contact> ListAsync(string ConnectionString,
                                                      DatabaseConnectionType ConnectionType,
                                                      CancellationToken Token = default)
    {
        // Attorney rows come from Attorneys inner-joined to Case_Attorneys and
        // Attorney_Custom_Options, so an attorney without a case row or a custom-options row is
        // left out. Participant rows come from Participants joined to Case_Participants. Both
        // branches keep only ExchangeProfileID = 1 and ids longer than three characters after
        // left-trimming. A participant also needs a first, last or company name of two or more
        // characters, and its ParticipantID must not appear as a Code in Attorneys for the same
        // profile. Repeats from the case joins are removed by the participant GROUP BY, the UNION
        // and the outer DISTINCT.
        string SqlString = """
                           select distinct ct.ContactTypeCode as AttorneyContactFlag,
                           		t2.*
                           from (select aa.ContactID as Id,
                           		cast(aa.ContactId as char(10)) as Code,
                           		ac.DateField1 as DOB,
                           		ac.DateField2 as DOD,
                           		ac.TextField1 as SSN,
                           		aa.CompanyName as CompanyName,
                           		aa.BillAttoID as Bill_Attorney,
                           		trim(aa.LastName) as Last_name,
                           		trim(aa.FirstName) as First_name,
                           		trim(aa.MiddleName) as Middle_name,
                           		concat(trim(aa.FirstName), ' ', trim(aa.MiddleName), ' ',trim(aa.LastName)) as Contact_name,
                           		aa.Title as Title,
                           		aa.LitigationTitles as Litigation_title,
                           		aa.AddressLine1 as Add1,
                           		aa.AddressLine2 as Add2,
                           		aa.AddressLine3 as Add3,
                           		aa.AddressLine4 as Add4,
                           		aa.City as City,
                           		aa.Country as Country,
                           		aa.ZipCode as Zip,
                           		aa.State as State,
                           		aa.Phone1 as Phone,
                           		aa.Phone2 as Fax_no,
                           		aa.Phone3 as Cell,
                           		aa.Phone4 as Poll_in,
                           		aa.NamePrefix as Prefix,
                           		aa.CompanyAreaCode as Extension_No,
                           		aa.CompanyAddrLine1 as Home_address,
                           		aa.CompanyAddrLine2 as Home_address_2,
                           		aa.CompanyAddrLine3 as Home_address_3,
                           		aa.CompanyAddrLine4 as Home_address_4,
                           		aa.CompanyState as Home_state,
                           		aa.CompanyCountry as Home_country,
                           		aa.CompanyCity as Home_city,
                           		aa.WorkAddLine1 as WorkAdd1,
                           		aa.WorkAddLine2 as WorkAdd2,
                           		aa.WorkAddLine3 as WorkAdd3,
                           		aa.WorkAddLine4 as WorkAdd4,
                           		aa.WorkCity as WorkCity,
                           		aa.WorkState as WorkState,
                           		aa.WorkCountry as WorkCountry,
                           		aa.WorkZipCode as WorkZip,
                           		aa.AltCompanyName as Alt_loc_name,
                           		aa.AltAddLine1 as Alt_loc_address,
                           		aa.AltAddLine2 as Alt_loc_address_2,
                           		aa.AltAddLine3 as Alt_loc_address_3,
                           		aa.AltAddLine4 as Alt_loc_address_4,
                           		aa.CompanyCity as Alt_loc_city,
                           		aa.CompanyState as Alt_loc_state,
                           		aa.CompanyZipCode as Alt_loc_zip,
                           		aa.CompanyCountry as Alt_loc_country,
                           		aa.Comment_2 as Notes,
                           		aa.RegDate as Created_At,
                           		aa.RegUser as Created_By,
                           		aa.UpdateDate as Updated_At,
                           		aa.UpdateUser as Updated_By
                           	from Attorneys aa
                           	join Case_Attorneys ca on ca.AttorneyID = aa.AttorneyID
                           	join Attorney_Custom_Options as ac on ac.AttorneyID = aa.AttorneyID
                           	where aa.ExchangeProfileID = 1
                           	and aa.CompanyName is not NULL
                           	and aa.CompanyName like '%___%' and Len(Ltrim(aa.AttorneyID)) > 3
                           union (select pp.ParticipantID as Id,
                           		cast(pp.ParticipantID as char(10)) as Code,
                           		ParticipantDOB as DOB,
                           		null as DOD,
                           		ParticipantSSN as SSN,
                           		ParticipantCompanyName as CompanyName,
                           		ParticipantLastName as Last_name,
                           		ParticipantFirstName as First_name,
                           		ParticipantMiddleName as Middle_name,
                           		concat(trim(ParticipantFirstName), ' ', trim(ParticipantMiddleName), ' ', trim(ParticipantLastName)) as Contact_name,
                           		ParticipantTitle as Title,
                           		NULL as Litigation_title,
                           		ParticipantAddrLine1 as Add1,
                           		ParticipantAddrLine2 as Add2,
                           		ParticipantAddrLine3 as Add3,
                           		ParticipantAddrLine4 as Add4,
                           		ParticipantCity as City,
                           		ParticipantCountry as Country,
                           		ParticipantZipCode as Zip,
                           		ParticipantState as State,
                           		NULL as Phone,
                           		NULL as Fax_no,
                           		NULL as Cell,
                           		NULL as Poll_in,
                           		NamePrefix as Prefix,
                           		NULL as Extension_No,
                           		AltParticipantAddrLine1 as Home_address,
                           		AltParticipantAddrLine2 as Home_address_2,
                           		AltParticipantAddrLine3 as Home_address_3,
                           		AltParticipantAddrLine4 as Home_address_4,
                           		AltParticipantCity as Home_city,
                           		AltParticipantState as Home_state,
                           		AltParticipantCountry as Home_country,
                           		AltParticipantZipCode as Home_zip,
                           		NULL as WorkAdd1,
                           		NULL as WorkAdd2,
                           		NULL as WorkAdd3,
                           		NULL as WorkAdd4,
                           		NULL as WorkCity,
                           		NULL as WorkState,
                           		NULL as WorkCountry,
                           		NULL as WorkZip,
                           		NULL as Alt_loc_name,
                           		NULL as Alt_loc_address,
                           		NULL as Alt_loc_address_2,
                           		NULL as Alt_loc_address_3,
                           		NULL as Alt_loc_address_4,
                           		NULL as Alt_loc_city,
                           		NULL as Alt_loc_state,
                           		NULL as Alt_loc_zip,
                           		NULL as Alt_loc_country,
                           		Comment as Notes,
                           		RegDate as Created_At,
                           		RegUser as Created_By,
                           		UpdateDate as Updated_At,
                           		UpdateUser as Updated_By
                           	from Participants pp
                           	join Case_Participants cp on pp.ParticipantID = cp.ParticipantID
                           	where pp.ExchangeProfileID = 1
                           	and (((pp.ParticipantLastName like '%__%') or (pp.ParticipantFirstName like '%__%')) or (pp.ParticipantCompanyName like '%__%'))
                           	and len(Ltrim(pp.ParticipantID)) > 3
                           	and pp.ParticipantID not in (select Code from Attorneys where ExchangeProfileID = 1)
                           	group by pp.ParticipantID,pp.ParticipantLastName,pp.ParticipantFirstName,pp.ParticipantMiddleName,pp.ParticipantTitle,pp.NamePrefix,pp.ParticipantCompanyName,
                           	pp.ParticipantAddrLine1,pp.ParticipantAddrLine2,pp.ParticipantAddrLine3,pp.ParticipantAddrLine4,pp.ParticipantCity,pp.ParticipantCountry,pp.ParticipantState,
                           	pp.ParticipantZipCode,pp.ParticipantPhone,pp.ParticipantEmail,AltParticipantAddrLine1,AltParticipantAddrLine2,AltParticipantAddrLine3,AltParticipantAddrLine4,
                           	AltParticipantCity,AltParticipantState,AltParticipantCountry,AltParticipantZipCode,ParticipantDOB,ParticipantSSN,Comment,pp.RegDate,pp.RegUser,pp.UpdateDate,pp.UpdateUser)
                           ) t2, ContactTypes ct
                           
                           """;
        // Parser is handed over as the row mapper, and Token is passed through unchanged.
        return LegacyParser.ListAsync(ConnectionString,
                                      ConnectionType,
                                      Parser,
                                      SqlString,
                                      Token);
    }
}
