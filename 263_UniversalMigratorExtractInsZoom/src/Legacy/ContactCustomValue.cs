/*
 * Reads every row of the legacy tblcontact_custom table and turns each row into an immutable
 * ContactCustomValue record. The record's base Id and its Contact_Id both come from the ContactID
 * column. ListAsync builds one SELECT that renames each source column to the exact name of a
 * property. It passes that text and the private Parser to LegacyParser.ListAsync and returns the
 * async sequence that call produces. Parser looks up every column by nameof of its property and
 * picks a converter from the property's type. ToString and PrintMembers write every property as
 * text, and GetDebuggerDisplayBuilder adds Contact_Id to the display the base class builds.
 */
using Semantics;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;


namespace UniversalMigrator.Extract.InsZoom.Legacy;

/// <summary>
/// Record deriving from LegacyBase with a string key. Every property below is required and
/// init-only, so an object initializer must set each one; leaving one out of Parser is a compile
/// error rather than a silent default. After construction a value changes only through a with
/// expression, which makes a copy. A new column has to appear in four places: its declaration here,
/// the Parser initializer, the SELECT alias list and PrintMembers. Only the PrintMembers order
/// affects output, because Parser and the query match columns by name, not by position.
/// </summary>
internal record ContactCustomValue : LegacyBase<global::System.String>
{
    /// <summary>
    /// Records compare EqualityContract inside their generated Equals, so returning this exact type
    /// stops a ContactCustomValue from equalling an instance of any other type that derives from
    /// LegacyBase, even when the shared members match. Beyond that check, equality compares every
    /// field declared in this record, so two rows that differ in any single column are unequal. A
    /// record deriving from this one gets its own override generated by the compiler.
    /// </summary>
    protected override Type EqualityContract => typeof(ContactCustomValue);

    /// <summary>
    /// Holds the ContactID column, read through Context.ContactId. Parser calls the same method
    /// with the same column name to fill the base Id, so the value is read twice from one column.
    /// This property, not Id, is the one GetDebuggerDisplayBuilder adds to the display.
    /// </summary>
    public required global::System.String Contact_Id { get; init; }
    /// <summary>
    /// Bool flag columns. Parser converts each one with Context.TryParseBoolYN, and the properties
    /// are plain bool, not bool?. Whatever that method yields for an empty or unexpected cell is
    /// therefore stored as an ordinary true or false, and these fields cannot record that a cell
    /// was missing.
    /// </summary>
    public required global::System.Boolean Custom_Contact_Is_Any_Other_Nationality { get; init; }
    /// <summary>
    /// A separate TryParseBoolYN read from the Is_Application_File column; no flag in this group
    /// depends on another during parsing.
    /// </summary>
    public required global::System.Boolean Custom_Contact_Is_Application_File { get; init; }
    /// <summary>
    /// Read on its own from Is_Arrival_Departure_Record. The arrival date and carrier data further
    /// down are separate columns and are never checked against this flag.
    /// </summary>
    public required global::System.Boolean Custom_Contact_Is_Arrival_Departure_Record { get; init; }
    /// <summary>
    /// This column shares the Is_ prefix of the flags around it, but it is declared as a string and
    /// read through TryParseString, so its raw text is kept instead of being reduced to true or
    /// false. Changing the type here also means switching the converter in Parser, or the
    /// initializer will no longer compile.
    /// </summary>
    public required global::System.String Custom_Contact_Is_Clan_Tribe_Name { get; init; }
    /// <summary>
    /// A bool read from Is_Firm_Issue_Date. A different column, Firm_Issue_Date, goes into the
    /// string property Custom_Contact_Firm_Issue_Date further down, and this record never combines
    /// the two.
    /// </summary>
    public required global::System.Boolean Custom_Contact_Is_Firm_Issue_Date { get; init; }
    /// <summary>
    /// A bool read from Is_Gc_Approved. The Gc validity dates and Custom_Contact_Gc_Imonthig_Stat
    /// are stored separately, and nothing here checks them against this flag.
    /// </summary>
    public required global::System.Boolean Custom_Contact_Is_Gc_Approved { get; init; }
    /// <summary>
    /// Read from Is_I94_Chng_Status_Alert. The I94 flags, dates and text fields in this record are
    /// independent columns, and Parser does not cross-check them.
    /// </summary>
    public required global::System.Boolean Custom_Contact_Is_I94_Chng_Status_Alert { get; init; }
    /// <summary>
    /// The source column is spelled Is_I94_DS. The query aliases it to this property's exact
    /// casing, and Parser looks it up by that alias, so the source spelling matters only inside the
    /// SELECT text.
    /// </summary>
    public required global::System.Boolean Custom_Contact_Is_I94_Ds { get; init; }
    /// <summary>
    /// Property name kept as its column, Is_Ini_L_H_Alert, with the Custom_Contact_ prefix. The
    /// related status text and comments are read as strings further down.
    /// </summary>
    public required global::System.Boolean Custom_Contact_Is_Ini_L_H_Alert { get; init; }
    /// <summary>
    /// Passport expiration flag, read independently of Custom_Contact_Passport_Expiry_Date. A row
    /// can hold a flag and a date that disagree.
    /// </summary>
    public required global::System.Boolean Custom_Contact_Is_Passport_Expiration_Alert { get; init; }
    /// <summary>
    /// The Valid_Expiration_Alert flags from here down have no Is_ prefix, following their source
    /// column names. Each is still its own TryParseBoolYN read, so they share the same rule for
    /// empty cells.
    /// </summary>
    public required global::System.Boolean Custom_Contact_Apd_Valid_Expiration_Alert { get; init; }
    /// <summary>
    /// Ead alert flag. The Ead validity dates it appears to relate to are the DateOnly? properties
    /// further down, read from their own columns.
    /// </summary>
    public required global::System.Boolean Custom_Contact_Ead_Valid_Expiration_Alert { get; init; }
    /// <summary>
    /// Gc alert flag, kept next to Custom_Contact_Is_Gc_Approved but read from a different column.
    /// </summary>
    public required global::System.Boolean Custom_Contact_Gc_Valid_Expiration_Alert { get; init; }
    /// <summary>
    /// Converted like the alert flags. The passport issue and expiry dates are DateOnly?
    /// properties, and nothing in this record checks them against this flag.
    /// </summary>
    public required global::System.Boolean Custom_Contact_Has_Valid_Passport { get; init; }
    /// <summary>
    /// The I797 alert is a bool, while the I797 validity dates further down are plain text, so this
    /// record offers no typed date to test it against.
    /// </summary>
    public required global::System.Boolean Custom_Contact_I797_Valid_Expiration_Alert { get; init; }
    /// <summary>
    /// I94 alert flag. The I94 valid-from date exists both as a DateOnly? and as three long parts,
    /// and neither form is tied to this flag.
    /// </summary>
    public required global::System.Boolean Custom_Contact_I94_Valid_Expiration_Alert { get; init; }
    /// <summary>
    /// Last of the alert flags. Visa numbers, names and types follow as strings further down.
    /// </summary>
    public required global::System.Boolean Custom_Contact_Visa_Valid_Expiration_Alert { get; init; }
    /// <summary>
    /// Admitted and Inspected are the last two bool properties. After them come nullable dates,
    /// then nullable longs, then strings, and Parser and PrintMembers follow the same grouping.
    /// </summary>
    public required global::System.Boolean Custom_Contact_I94_Admitted { get; init; }
    /// <summary>
    /// A bool read from I94_Inspected, independent of the Admitted flag above; a row may hold any
    /// combination of the two.
    /// </summary>
    public required global::System.Boolean Custom_Contact_I94_Inspected { get; init; }
    /// <summary>
    /// Nullable date columns. Parser reads each one with Context.TryParseDateOnly and then passes
    /// the result through OldIsNull before storing it. The type allows null, so code that reads
    /// these must check HasValue before using the date.
    /// </summary>
    public required global::System.DateOnly? Custom_Contact_Parole_Valid_From_Date { get; init; }
    /// <summary>
    /// The parole from and to dates are separate reads. Nothing here requires the to-date to fall
    /// after the from-date, so a reversed or half-filled range is stored exactly as converted.
    /// </summary>
    public required global::System.DateOnly? Custom_Contact_Parole_Valid_To_Date { get; init; }
    /// <summary>
    /// The arrival date also appears split into long Day, Month and Year properties further down.
    /// Those are independent columns, and Parser never derives one form from the other, so they can
    /// disagree within one row.
    /// </summary>
    public required global::System.DateOnly? Custom_Contact_Arrival_Date { get; init; }
    /// <summary>
    /// The Ead validity range is held as two DateOnly? values. Either end can be null while the
    /// other has a value.
    /// </summary>
    public required global::System.DateOnly? Custom_Contact_Ead_Valid_From_Date { get; init; }
    /// <summary>
    /// To side of the Ead range; like every range in this record it is stored without checking its
    /// order against the from side.
    /// </summary>
    public required global::System.DateOnly? Custom_Contact_Ead_Valid_To_Date { get; init; }
    /// <summary>
    /// The property name keeps the source column spelling, Biomtric_Scan_Date. The SELECT alias,
    /// the nameof lookup in Parser and the literal label in PrintMembers all use it, so a rename
    /// has to change all three.
    /// </summary>
    public required global::System.DateOnly? Custom_Contact_Biomtric_Scan_Date { get; init; }
    /// <summary>
    /// Fingerprint date, converted like the other DateOnly? columns.
    /// Custom_Contact_Fngr_Prnt_Id_Num further down is a separate text column.
    /// </summary>
    public required global::System.DateOnly? Custom_Contact_Fingerprint_Date { get; init; }
    /// <summary>
    /// Gc validity from-date. Its alert and approval flags above are plain bools read separately.
    /// </summary>
    public required global::System.DateOnly? Custom_Contact_Gc_Valid_From_Date { get; init; }
    /// <summary>
    /// To side of the Gc range, stored unchecked like the Parole and Ead ranges.
    /// </summary>
    public required global::System.DateOnly? Custom_Contact_Gc_Valid_To_Date { get; init; }
    /// <summary>
    /// The passport expiry and issue dates are separate DateOnly? reads. The passport number and
    /// the passport name parts come later as strings.
    /// </summary>
    public required global::System.DateOnly? Custom_Contact_Passport_Expiry_Date { get; init; }
    /// <summary>
    /// Issue date of the passport. Nothing requires it to fall before
    /// Custom_Contact_Passport_Expiry_Date.
    /// </summary>
    public required global::System.DateOnly? Custom_Contact_Passport_Issue_Date { get; init; }
    /// <summary>
    /// Name spelled like the source column, Fnle_Visa_Expirationy_Date. The SELECT alias and this
    /// property must stay identical, because Parser finds the value only through nameof of this
    /// property.
    /// </summary>
    public required global::System.DateOnly? Custom_Contact_Fnle_Visa_Expirationy_Date { get; init; }
    /// <summary>
    /// Issue side of the Fnle visa dates. The Fnle visa text fields are read as strings further
    /// down.
    /// </summary>
    public required global::System.DateOnly? Custom_Contact_Fnle_Visa_Issue_Date { get; init; }
    /// <summary>
    /// The I94 renewal date also exists as separate long Day, Month and Year columns below, and
    /// those are read independently of this one.
    /// </summary>
    public required global::System.DateOnly? Custom_Contact_I94_Renewal_Date { get; init; }
    /// <summary>
    /// I94 valid-from date, paired with the long parts Custom_Contact_I94_Valid_From_Day, Month and
    /// Year.
    /// </summary>
    public required global::System.DateOnly? Custom_Contact_I94_Valid_From_Date { get; init; }
    /// <summary>
    /// Last DateOnly? property. Its split Day, Month and Year counterparts come after the other
    /// long properties.
    /// </summary>
    public required global::System.DateOnly? Custom_Contact_Imonthig_Stat_Expir { get; init; }
    /// <summary>
    /// Nullable long columns. For the Day, Month and Year parts Parser calls TryParseLong and then
    /// DefaultIsNull(0). Custom_Contact_Fnle_Control and Custom_Contact_Id_Claim_Extended skip that
    /// second step. When adding a similar column, copy the chain used by the group it resembles,
    /// because that chain is the only difference in how these values are read.
    /// </summary>
    public required global::System.Int64? Custom_Contact_Arrival_Date_Day { get; init; }
    /// <summary>
    /// Month is stored as read, with no check for the range one to twelve. A row can hold 13 here
    /// and still parse.
    /// </summary>
    public required global::System.Int64? Custom_Contact_Arrival_Date_Month { get; init; }
    /// <summary>
    /// Year is a 64-bit number with no range check. Code that combines Day, Month and Year into a
    /// DateOnly must validate them first. The DateOnly constructor throws
    /// ArgumentOutOfRangeException for month 13, or for day 31 with month 2.
    /// </summary>
    public required global::System.Int64? Custom_Contact_Arrival_Date_Year { get; init; }
    /// <summary>
    /// Date of birth exists here only in split form; there is no DateOnly? property for it. These
    /// three longs are the record's only birth-date data.
    /// </summary>
    public required global::System.Int64? Custom_Contact_Dateofbirth_Day { get; init; }
    /// <summary>
    /// Birth month, read through the same TryParseLong and DefaultIsNull(0) chain as the other date
    /// parts.
    /// </summary>
    public required global::System.Int64? Custom_Contact_Dateofbirth_Month { get; init; }
    /// <summary>
    /// Birth year; together with the day and month above it is never assembled into a date inside
    /// this record.
    /// </summary>
    public required global::System.Int64? Custom_Contact_Dateofbirth_Year { get; init; }
    /// <summary>
    /// The hired date parts are longs, while Custom_Contact_Hired_Date further down is a string.
    /// The same date can therefore appear in two shapes that Parser never reconciles.
    /// </summary>
    public required global::System.Int64? Custom_Contact_Hired_Date_Day { get; init; }
    /// <summary>
    /// Hired month part, read through the same chain as the day above.
    /// </summary>
    public required global::System.Int64? Custom_Contact_Hired_Date_Month { get; init; }
    /// <summary>
    /// Hired year part. Like the other parts it may be null, since the property is long?.
    /// </summary>
    public required global::System.Int64? Custom_Contact_Hired_Date_Year { get; init; }
    /// <summary>
    /// Unlike the Day, Month and Year parts around it, this value comes straight from TryParseLong
    /// without DefaultIsNull(0), so it is stored exactly as that method returns it.
    /// </summary>
    public required global::System.Int64? Custom_Contact_Fnle_Control { get; init; }
    /// <summary>
    /// I94 renewal parts, read with the TryParseLong then DefaultIsNull(0) chain like the other
    /// split dates.
    /// </summary>
    public required global::System.Int64? Custom_Contact_I94_Renewal_Day { get; init; }
    /// <summary>
    /// Renewal month, independent of the month inside Custom_Contact_I94_Renewal_Date.
    /// </summary>
    public required global::System.Int64? Custom_Contact_I94_Renewal_Month { get; init; }
    /// <summary>
    /// Renewal year; no code here compares it with the year of the full renewal date.
    /// </summary>
    public required global::System.Int64? Custom_Contact_I94_Renewal_Year { get; init; }
    /// <summary>
    /// I94 valid-from parts. The matching full date is Custom_Contact_I94_Valid_From_Date above.
    /// </summary>
    public required global::System.Int64? Custom_Contact_I94_Valid_From_Day { get; init; }
    /// <summary>
    /// Valid-from month, stored unchecked.
    /// </summary>
    public required global::System.Int64? Custom_Contact_I94_Valid_From_Month { get; init; }
    /// <summary>
    /// Valid-from year, stored unchecked.
    /// </summary>
    public required global::System.Int64? Custom_Contact_I94_Valid_From_Year { get; init; }
    /// <summary>
    /// Read like Custom_Contact_Fnle_Control: TryParseLong alone, with no DefaultIsNull(0) step.
    /// </summary>
    public required global::System.Int64? Custom_Contact_Id_Claim_Extended { get; init; }
    /// <summary>
    /// Split counterparts of Custom_Contact_Imonthig_Stat_Expir. These three are the last long
    /// properties.
    /// </summary>
    public required global::System.Int64? Custom_Contact_Imonthig_Stat_Expir_Day { get; init; }
    /// <summary>
    /// Month part of that expiry, read with the DefaultIsNull(0) chain.
    /// </summary>
    public required global::System.Int64? Custom_Contact_Imonthig_Stat_Expir_Month { get; init; }
    /// <summary>
    /// Year part. After this, every remaining property is text.
    /// </summary>
    public required global::System.Int64? Custom_Contact_Imonthig_Stat_Expir_Year { get; init; }
    /// <summary>
    /// Text columns. From here on every property is a string read through Context.TryParseString
    /// and appended as is by PrintMembers. Numbers, wages and many date-named fields therefore keep
    /// whatever format the source stored. Turning one into a typed value means changing both its
    /// type here and its converter in Parser.
    /// </summary>
    public required global::System.String Custom_Contact_Alien_Number { get; init; }
    /// <summary>
    /// Name kept exactly as the column Apd_Imonthig_Stat. The Ead and Gc columns with the same
    /// suffix further down are separate text fields.
    /// </summary>
    public required global::System.String Custom_Contact_Apd_Imonthig_Stat { get; init; }
    /// <summary>
    /// Receipt number kept as text, so leading zeros or letters in it survive unchanged.
    /// </summary>
    public required global::System.String Custom_Contact_Apd_Rcpt_Number { get; init; }
    /// <summary>
    /// Text column with no bool conversion, even though its values may be short codes.
    /// </summary>
    public required global::System.String Custom_Contact_Co_Applicant_Travel { get; init; }
    /// <summary>
    /// Couns city and country names are read as two separate strings.
    /// </summary>
    public required global::System.String Custom_Contact_Couns_City_Name { get; init; }
    public required global::System.String Custom_Contact_Couns_Stat_Country_Name { get; init; }
    /// <summary>
    /// Country of birth as text. Custom_Contact_State_Of_Birth and Custom_Contact_Place_Of_Birth
    /// are read from other columns.
    /// </summary>
    public required global::System.String Custom_Contact_Country_Of_Birth { get; init; }
    /// <summary>
    /// Ead id kept as text. Custom_Contact_Ead_Number further down is another column.
    /// </summary>
    public required global::System.String Custom_Contact_Ead_Id { get; init; }
    /// <summary>
    /// Free-form text, stored verbatim.
    /// </summary>
    public required global::System.String Custom_Contact_Experience { get; init; }
    /// <summary>
    /// Named as a date but typed as a string, so Parser does no date conversion. Any ordering on it
    /// would be text ordering, which compares character by character and can put a later day before
    /// an earlier one when the format is not year-first.
    /// </summary>
    public required global::System.String Custom_Contact_Fbi_Cleared_Date { get; init; }
    /// <summary>
    /// Another date-named string, kept as raw text like the other date strings in this section.
    /// </summary>
    public required global::System.String Custom_Contact_Affidavit_Sign_Date { get; init; }
    /// <summary>
    /// Identifier kept as text, so its exact formatting is preserved.
    /// </summary>
    public required global::System.String Custom_Contact_Arc_No { get; init; }
    /// <summary>
    /// A passport number recorded for arrival. Custom_Contact_Passport_Number is a different
    /// column, and the two are never compared.
    /// </summary>
    public required global::System.String Custom_Contact_Arrival_Passport_Number { get; init; }
    /// <summary>
    /// Arrival carrier text; its departure counterpart is Custom_Contact_Departure_Carrier further
    /// down.
    /// </summary>
    public required global::System.String Custom_Contact_Arrive_Carrier { get; init; }
    public required global::System.String Custom_Contact_Arrive_Method { get; init; }
    /// <summary>
    /// Authorized stay expiry kept as unparsed text, unlike the DateOnly? columns above.
    /// </summary>
    public required global::System.String Custom_Contact_Auth_Stay_Exp_Date { get; init; }
    /// <summary>
    /// Certificate number kept as text.
    /// </summary>
    public required global::System.String Custom_Contact_Birth_Cer_No { get; init; }
    /// <summary>
    /// Country text. The several passport and nationality country columns are all read separately
    /// and never merged.
    /// </summary>
    public required global::System.String Custom_Contact_Country_Issue { get; init; }
    /// <summary>
    /// Nationality country. Custom_Contact_Nationality and
    /// Custom_Contact_Former_Nationality_Country are other columns.
    /// </summary>
    public required global::System.String Custom_Contact_Country_Of_Nationality { get; init; }
    /// <summary>
    /// The job title text keeps the column's spelling; the alias must match it letter for letter.
    /// </summary>
    public required global::System.String Custom_Contact_Currnt_Job_Imonthid_Supvsor_Title { get; init; }
    public required global::System.String Custom_Contact_Currnt_Job_Supvised_Empls_Titles { get; init; }
    /// <summary>
    /// The hiring from and to dates each come as a full string plus Day, Month and Year strings,
    /// eight text columns in all. None of them is parsed as a number or a date, unlike the
    /// long-typed Arrival_Date_Day group above.
    /// </summary>
    public required global::System.String Custom_Contact_Date_Of_Hiring_From { get; init; }
    /// <summary>
    /// Day part held as a string, so a value like 07 keeps its leading zero, which a long would
    /// drop.
    /// </summary>
    public required global::System.String Custom_Contact_Date_Of_Hiring_From_Day { get; init; }
    public required global::System.String Custom_Contact_Date_Of_Hiring_From_Month { get; init; }
    public required global::System.String Custom_Contact_Date_Of_Hiring_From_Year { get; init; }
    /// <summary>
    /// To side of the hiring range. Nothing in this record checks it against the from side.
    /// </summary>
    public required global::System.String Custom_Contact_Date_Of_Hiring_To { get; init; }
    public required global::System.String Custom_Contact_Date_Of_Hiring_To_Day { get; init; }
    public required global::System.String Custom_Contact_Date_Of_Hiring_To_Month { get; init; }
    public required global::System.String Custom_Contact_Date_Of_Hiring_To_Year { get; init; }
    /// <summary>
    /// Visa type text for a denial, read without validation against any set of values.
    /// </summary>
    public required global::System.String Custom_Contact_Denied_Visa_Type { get; init; }
    public required global::System.String Custom_Contact_Departure_Carrier { get; init; }
    /// <summary>
    /// Number kept as text.
    /// </summary>
    public required global::System.String Custom_Contact_Dept_Prc_Number { get; init; }
    public required global::System.String Custom_Contact_Ead_Imonthig_Stat { get; init; }
    public required global::System.String Custom_Contact_Ead_Number { get; init; }
    /// <summary>
    /// The name suggests a yes-or-no answer, but this column is kept as text through TryParseString
    /// rather than TryParseBoolYN, so its values are not normalized to true or false.
    /// </summary>
    public required global::System.String Custom_Contact_Ever_Lost_Passport { get; init; }
    /// <summary>
    /// Filed date kept as text.
    /// </summary>
    public required global::System.String Custom_Contact_Filed_Date { get; init; }
    /// <summary>
    /// Name kept exactly as the source column Fileument. The SELECT alias must match this spelling
    /// for Parser to find the column.
    /// </summary>
    public required global::System.String Custom_Contact_Fileument { get; init; }
    /// <summary>
    /// Location text, stored as is.
    /// </summary>
    public required global::System.String Custom_Contact_Filing_Location { get; init; }
    /// <summary>
    /// Text form of Firm_Issue_Date. It is separate from the bool Custom_Contact_Is_Firm_Issue_Date
    /// above, and each is read from its own column.
    /// </summary>
    public required global::System.String Custom_Contact_Firm_Issue_Date { get; init; }
    /// <summary>
    /// The first H1B date and its expiry are both text, so no check keeps the expiry after the
    /// start.
    /// </summary>
    public required global::System.String Custom_Contact_First_H1B_Date { get; init; }
    public required global::System.String Custom_Contact_First_H1B_Date_Expiry { get; init; }
    /// <summary>
    /// Fingerprint id number as text, separate from the DateOnly? fingerprint date.
    /// </summary>
    public required global::System.String Custom_Contact_Fngr_Prnt_Id_Num { get; init; }
    public required global::System.String Custom_Contact_Former_Nationality_Country { get; init; }
    /// <summary>
    /// Text from the Gc_Imonthig_Stat column. It is unrelated in parsing to the Gc bools and dates
    /// above.
    /// </summary>
    public required global::System.String Custom_Contact_Gc_Imonthig_Stat { get; init; }
    /// <summary>
    /// Text column for the hired date, next to the long-typed Hired_Date_Day, Month and Year
    /// properties. No parsing links them.
    /// </summary>
    public required global::System.String Custom_Contact_Hired_Date { get; init; }
    /// <summary>
    /// The wage columns stay text, so amounts keep any currency symbols, group separators or
    /// decimals exactly as stored. Doing arithmetic on them needs an explicit parse with a chosen
    /// culture.
    /// </summary>
    public required global::System.String Custom_Contact_Hourly_Wage { get; init; }
    /// <summary>
    /// Who last updated the I20 data, as text. It is separate from the base record's Updated_By.
    /// </summary>
    public required global::System.String Custom_Contact_I20_Updated_By { get; init; }
    /// <summary>
    /// A timestamp kept as text. Unlike the base Created_At and Updated_At, it goes through the
    /// generic string reader rather than a dedicated one.
    /// </summary>
    public required global::System.String Custom_Contact_I20_Updated_Ts { get; init; }
    /// <summary>
    /// The I20 validity bounds arrive as text, unlike the Parole, Ead and Gc ranges above, which
    /// are converted to DateOnly? on read.
    /// </summary>
    public required global::System.String Custom_Contact_I20_Valid_From_Date { get; init; }
    public required global::System.String Custom_Contact_I20_Valid_To_Date { get; init; }
    /// <summary>
    /// Status text for a filing, copied verbatim.
    /// </summary>
    public required global::System.String Custom_Contact_I212_App_Filling_Status { get; init; }
    public required global::System.String Custom_Contact_I212_Form_Submission { get; init; }
    /// <summary>
    /// I797 receipt date and number, both kept as text.
    /// </summary>
    public required global::System.String Custom_Contact_I797_Appr_Rcpt_Date { get; init; }
    public required global::System.String Custom_Contact_I797_Appr_Rcpt_Number { get; init; }
    /// <summary>
    /// Approval date, kept as text.
    /// </summary>
    public required global::System.String Custom_Contact_I797_Approved_Date { get; init; }
    /// <summary>
    /// Name kept as the source column spells it. PrintMembers repeats it as a string literal rather
    /// than nameof, so a rename must change that label by hand.
    /// </summary>
    public required global::System.String Custom_Contact_I797_Cmonthnts { get; init; }
    /// <summary>
    /// The dates sent to and received at the government office are both text, with no order
    /// enforced between them.
    /// </summary>
    public required global::System.String Custom_Contact_I797_Rcvd_At_Govt_Date { get; init; }
    public required global::System.String Custom_Contact_I797_Sent_To_Govt_Date { get; init; }
    /// <summary>
    /// Status text copied verbatim; no set of allowed values is enforced here.
    /// </summary>
    public required global::System.String Custom_Contact_I797_Status { get; init; }
    /// <summary>
    /// The I797 validity bounds are text, while the I797 expiration alert above is a bool; the two
    /// are read independently.
    /// </summary>
    public required global::System.String Custom_Contact_I797_Valid_From_Date { get; init; }
    public required global::System.String Custom_Contact_I797_Valid_Till_Date { get; init; }
    /// <summary>
    /// Status text for a filing, read like the I212 status above.
    /// </summary>
    public required global::System.String Custom_Contact_I821_App_Filling_Status { get; init; }
    /// <summary>
    /// The I94 arrival and departure places are separate text columns.
    /// </summary>
    public required global::System.String Custom_Contact_I94_Arrival_Place { get; init; }
    public required global::System.String Custom_Contact_I94_Departure_Place { get; init; }
    /// <summary>
    /// First, last and middle names from the I94 record come as separate text fields. Parallel name
    /// triples exist for the passport and the visa below, and none of them are compared.
    /// </summary>
    public required global::System.String Custom_Contact_I94_Fname { get; init; }
    /// <summary>
    /// Free-text comments, kept as one string. PrintMembers appends it unescaped, so any comma or
    /// equals sign inside it shows up in the ToString output as though it were part of the field
    /// syntax.
    /// </summary>
    public required global::System.String Custom_Contact_I94_Info_Comonthents { get; init; }
    public required global::System.String Custom_Contact_I94_Lname { get; init; }
    public required global::System.String Custom_Contact_I94_Mname { get; init; }
    /// <summary>
    /// State of arrival text, stored as is.
    /// </summary>
    public required global::System.String Custom_Contact_I94_State_Arrival { get; init; }
    /// <summary>
    /// Visa number as recorded on the I94. A separate Custom_Contact_Visa_Number column is read
    /// further down.
    /// </summary>
    public required global::System.String Custom_Contact_I94_Visa_Number { get; init; }
    /// <summary>
    /// Text description column, stored verbatim.
    /// </summary>
    public required global::System.String Custom_Contact_Ident_Marks { get; init; }
    /// <summary>
    /// Comments for the Ini_L_H data, paired with the bool Custom_Contact_Is_Ini_L_H_Alert above.
    /// </summary>
    public required global::System.String Custom_Contact_Ini_L_H_Cmonthnts { get; init; }
    /// <summary>
    /// Visa type text for the same Ini_L_H data.
    /// </summary>
    public required global::System.String Custom_Contact_Ini_L_H_Status_Visa_Type { get; init; }
    /// <summary>
    /// Free-text comments, kept verbatim like the other comments fields.
    /// </summary>
    public required global::System.String Custom_Contact_Ins_File_Comonthents { get; init; }
    /// <summary>
    /// Same eight-column shape as the hiring range above: full text plus Day, Month and Year text
    /// for each end, all read through TryParseString.
    /// </summary>
    public required global::System.String Custom_Contact_Lca_Date_Of_Hiring_From { get; init; }
    public required global::System.String Custom_Contact_Lca_Date_Of_Hiring_From_Day { get; init; }
    public required global::System.String Custom_Contact_Lca_Date_Of_Hiring_From_Month { get; init; }
    public required global::System.String Custom_Contact_Lca_Date_Of_Hiring_From_Year { get; init; }
    /// <summary>
    /// To side of that range; like the others it is stored without validation.
    /// </summary>
    public required global::System.String Custom_Contact_Lca_Date_Of_Hiring_To { get; init; }
    public required global::System.String Custom_Contact_Lca_Date_Of_Hiring_To_Day { get; init; }
    public required global::System.String Custom_Contact_Lca_Date_Of_Hiring_To_Month { get; init; }
    public required global::System.String Custom_Contact_Lca_Date_Of_Hiring_To_Year { get; init; }
    /// <summary>
    /// Language text. Custom_Contact_Native_Lang_Name and Custom_Contact_Fnle_Languages are other
    /// columns.
    /// </summary>
    public required global::System.String Custom_Contact_Most_Frequently_Used_Lang { get; init; }
    /// <summary>
    /// Nationality as text, separate from Custom_Contact_Country_Of_Nationality.
    /// </summary>
    public required global::System.String Custom_Contact_Nationality { get; init; }
    public required global::System.String Custom_Contact_Native_Lang_Name { get; init; }
    /// <summary>
    /// A single text name from the I94 record, kept apart from the I94 first, middle and last name
    /// fields above.
    /// </summary>
    public required global::System.String Custom_Contact_Name_On_I94_Rec { get; init; }
    /// <summary>
    /// Number kept as text.
    /// </summary>
    public required global::System.String Custom_Contact_Nvc_Num { get; init; }
    /// <summary>
    /// Name kept as the column spells it, Other_Vaid_Type; the alias depends on that spelling.
    /// </summary>
    public required global::System.String Custom_Contact_Other_Vaid_Type { get; init; }
    /// <summary>
    /// Passport first, last and middle names. The middle name property keeps the Miname spelling
    /// its column alias uses.
    /// </summary>
    public required global::System.String Custom_Contact_Passport_Fname { get; init; }
    public required global::System.String Custom_Contact_Passport_Lname { get; init; }
    public required global::System.String Custom_Contact_Passport_Miname { get; init; }
    /// <summary>
    /// Passport number as text. Custom_Contact_Arrival_Passport_Number above is a different column.
    /// </summary>
    public required global::System.String Custom_Contact_Passport_Number { get; init; }
    /// <summary>
    /// Issuing country of the passport. Custom_Contact_Passpt_Issue_Country further down is read
    /// from another column, so both can be filled.
    /// </summary>
    public required global::System.String Custom_Contact_Passpt_Issuing_Country { get; init; }
    /// <summary>
    /// Text column, stored without bool conversion.
    /// </summary>
    public required global::System.String Custom_Contact_Provide_Receipt { get; init; }
    public required global::System.String Custom_Contact_Psp_Info_Comonthents { get; init; }
    /// <summary>
    /// Named as a date but stored as text, like the other date strings read by TryParseString.
    /// </summary>
    public required global::System.String Custom_Contact_Re_Entry_Exp_Date { get; init; }
    /// <summary>
    /// Residence start date, kept as text.
    /// </summary>
    public required global::System.String Custom_Contact_Resi_Since_Date { get; init; }
    /// <summary>
    /// Free text that accompanies the other number fields.
    /// </summary>
    public required global::System.String Custom_Contact_Specify_Other_Number { get; init; }
    /// <summary>
    /// State of birth as text, next to the country and place of birth columns.
    /// </summary>
    public required global::System.String Custom_Contact_State_Of_Birth { get; init; }
    /// <summary>
    /// The termination date follows the full-text-plus-parts pattern of the hiring ranges, and all
    /// four values are strings.
    /// </summary>
    public required global::System.String Custom_Contact_Terminated_Date { get; init; }
    public required global::System.String Custom_Contact_Terminated_Date_Day { get; init; }
    public required global::System.String Custom_Contact_Terminated_Date_Month { get; init; }
    public required global::System.String Custom_Contact_Terminated_Date_Year { get; init; }
    /// <summary>
    /// Timezone kept as text; nothing here turns it into a TimeZoneInfo.
    /// </summary>
    public required global::System.String Custom_Contact_Timezone { get; init; }
    /// <summary>
    /// Text column, stored verbatim.
    /// </summary>
    public required global::System.String Custom_Contact_Track_Tax { get; init; }
    /// <summary>
    /// Visa type text. Custom_Contact_Fnle_Visa_Type and Custom_Contact_Denied_Visa_Type are other
    /// columns.
    /// </summary>
    public required global::System.String Custom_Contact_Type_Visa { get; init; }
    /// <summary>
    /// The I212 and I821 report numbers are separate text columns.
    /// </summary>
    public required global::System.String Custom_Contact_Uscis_Rpt_No_I212 { get; init; }
    public required global::System.String Custom_Contact_Uscis_Rpt_No_I821 { get; init; }
    /// <summary>
    /// Visa first, last and middle names, mirroring the passport and I94 name triples.
    /// </summary>
    public required global::System.String Custom_Contact_Visa_Fname { get; init; }
    /// <summary>
    /// Visa comments, stored verbatim.
    /// </summary>
    public required global::System.String Custom_Contact_Visa_Info_Comonthents { get; init; }
    /// <summary>
    /// Label number kept as text.
    /// </summary>
    public required global::System.String Custom_Contact_Visa_Lbl_No { get; init; }
    public required global::System.String Custom_Contact_Visa_Lname { get; init; }
    public required global::System.String Custom_Contact_Visa_Miname { get; init; }
    /// <summary>
    /// Visa number. It is distinct from Custom_Contact_I94_Visa_Number and from
    /// Custom_Contact_Fnle_Visa.
    /// </summary>
    public required global::System.String Custom_Contact_Visa_Number { get; init; }
    /// <summary>
    /// An indicator kept as text rather than a bool, so its values arrive exactly as stored.
    /// </summary>
    public required global::System.String Custom_Contact_Visa_Reject_Ind { get; init; }
    /// <summary>
    /// The reason text that goes with the indicator above.
    /// </summary>
    public required global::System.String Custom_Contact_Visa_Reject_Reason { get; init; }
    public required global::System.String Custom_Contact_Visa_Request_Check { get; init; }
    /// <summary>
    /// Text column, stored without bool conversion.
    /// </summary>
    public required global::System.String Custom_Contact_Visa_Stamped { get; init; }
    /// <summary>
    /// Weekly wage text, handled like the hourly wage above.
    /// </summary>
    public required global::System.String Custom_Contact_Weekly_Wage { get; init; }
    /// <summary>
    /// Fnle languages text, separate from the other language columns.
    /// </summary>
    public required global::System.String Custom_Contact_Fnle_Languages { get; init; }
    public required global::System.String Custom_Contact_Fnle_Place_Of_Issue { get; init; }
    /// <summary>
    /// Fnle visa text. The Fnle visa dates above are converted to DateOnly?, but these text
    /// siblings are not.
    /// </summary>
    public required global::System.String Custom_Contact_Fnle_Visa { get; init; }
    public required global::System.String Custom_Contact_Fnle_Visa_Type { get; init; }
    public required global::System.String Custom_Contact_I_94_Number { get; init; }
    /// <summary>
    /// Name kept exactly as the column Imonthg_Type.
    /// </summary>
    public required global::System.String Custom_Contact_Imonthg_Type { get; init; }
    /// <summary>
    /// Text from the Imonthig_Stat column; Custom_Contact_Imonthig_Stat_Others holds the free-text
    /// alternative.
    /// </summary>
    public required global::System.String Custom_Contact_Imonthig_Stat { get; init; }
    public required global::System.String Custom_Contact_Imonthig_Stat_Others { get; init; }
    /// <summary>
    /// A count by name but stored as text, so it is never checked as a number.
    /// </summary>
    public required global::System.String Custom_Contact_Number_Of_Dependnt { get; init; }
    /// <summary>
    /// Place of issue for the passport, read from its own column.
    /// </summary>
    public required global::System.String Custom_Contact_Passpt_Issu_Place { get; init; }
    /// <summary>
    /// Issue country and state for the passport come from their own columns, next to
    /// Custom_Contact_Passpt_Issu_Place.
    /// </summary>
    public required global::System.String Custom_Contact_Passpt_Issue_Country { get; init; }
    public required global::System.String Custom_Contact_Passpt_Issue_State { get; init; }
    /// <summary>
    /// Date-named text, kept verbatim.
    /// </summary>
    public required global::System.String Custom_Contact_Petition_Expiration { get; init; }
    /// <summary>
    /// Place of birth text, separate from the country and state of birth.
    /// </summary>
    public required global::System.String Custom_Contact_Place_Of_Birth { get; init; }
    /// <summary>
    /// Previous H1B receipt number and stamp, both text.
    /// </summary>
    public required global::System.String Custom_Contact_Prev_H1B_Recpt_Number { get; init; }
    public required global::System.String Custom_Contact_Prev_H1B_Stamp { get; init; }
    /// <summary>
    /// Qualification text, stored as is.
    /// </summary>
    public required global::System.String Custom_Contact_Qualification { get; init; }
    /// <summary>
    /// Last declared property and the last one PrintMembers writes, so PrintMembers adds no
    /// separator after it.
    /// </summary>
    public required global::System.String Custom_Contact_Visa_Key { get; init; }

    /// <summary>
    /// Starts from the display the base class builds, moves to its Postfix part and adds Contact_Id
    /// labelled with its own name. The result of that chain is returned as the DisplayBuilder, so
    /// an override in a derived type can keep appending to it.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Postfix
            .AddExpression(Contact_Id, nameof(Contact_Id));

    #region Semantics

    /// <summary>
    /// Maps one row to a record and is passed to LegacyParser.ListAsync as the row converter. Each
    /// property is fetched by nameof of itself, so the SELECT alias is what ties a column to a
    /// property. Bools use TryParseBoolYN, DateOnly? uses TryParseDateOnly then OldIsNull, long?
    /// uses TryParseLong with or without DefaultIsNull(0), and text uses TryParseString.
    /// Created_At, Created_By, Updated_At and Updated_By come from matching context methods. The
    /// initializer always builds an object, so this method never returns null despite its nullable
    /// return type.
    /// </summary>
    private static ContactCustomValue? Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.ContactId(nameof(Contact_Id)),
            Contact_Id = Context.ContactId(nameof(Contact_Id)),
            Custom_Contact_Is_Any_Other_Nationality = Context.TryParseBoolYN(nameof(Custom_Contact_Is_Any_Other_Nationality)),
            Custom_Contact_Is_Application_File = Context.TryParseBoolYN(nameof(Custom_Contact_Is_Application_File)),
            Custom_Contact_Is_Arrival_Departure_Record = Context.TryParseBoolYN(nameof(Custom_Contact_Is_Arrival_Departure_Record)),
            Custom_Contact_Is_Clan_Tribe_Name = Context.TryParseString(nameof(Custom_Contact_Is_Clan_Tribe_Name)),
            Custom_Contact_Is_Firm_Issue_Date = Context.TryParseBoolYN(nameof(Custom_Contact_Is_Firm_Issue_Date)),
            Custom_Contact_Is_Gc_Approved = Context.TryParseBoolYN(nameof(Custom_Contact_Is_Gc_Approved)),
            Custom_Contact_Is_I94_Chng_Status_Alert = Context.TryParseBoolYN(nameof(Custom_Contact_Is_I94_Chng_Status_Alert)),
            Custom_Contact_Is_I94_Ds = Context.TryParseBoolYN(nameof(Custom_Contact_Is_I94_Ds)),
            Custom_Contact_Is_Ini_L_H_Alert = Context.TryParseBoolYN(nameof(Custom_Contact_Is_Ini_L_H_Alert)),
            Custom_Contact_Is_Passport_Expiration_Alert = Context.TryParseBoolYN(nameof(Custom_Contact_Is_Passport_Expiration_Alert)),
            Custom_Contact_Apd_Valid_Expiration_Alert = Context.TryParseBoolYN(nameof(Custom_Contact_Apd_Valid_Expiration_Alert)),
            Custom_Contact_Ead_Valid_Expiration_Alert = Context.TryParseBoolYN(nameof(Custom_Contact_Ead_Valid_Expiration_Alert)),
            Custom_Contact_Gc_Valid_Expiration_Alert = Context.TryParseBoolYN(nameof(Custom_Contact_Gc_Valid_Expiration_Alert)),
            Custom_Contact_Has_Valid_Passport = Context.TryParseBoolYN(nameof(Custom_Contact_Has_Valid_Passport)),
            Custom_Contact_I797_Valid_Expiration_Alert = Context.TryParseBoolYN(nameof(Custom_Contact_I797_Valid_Expiration_Alert)),
            Custom_Contact_I94_Valid_Expiration_Alert = Context.TryParseBoolYN(nameof(Custom_Contact_I94_Valid_Expiration_Alert)),
            Custom_Contact_Visa_Valid_Expiration_Alert = Context.TryParseBoolYN(nameof(Custom_Contact_Visa_Valid_Expiration_Alert)),
            Custom_Contact_I94_Admitted = Context.TryParseBoolYN(nameof(Custom_Contact_I94_Admitted)),
            Custom_Contact_I94_Inspected = Context.TryParseBoolYN(nameof(Custom_Contact_I94_Inspected)),
            Custom_Contact_Parole_Valid_From_Date = Context.TryParseDateOnly(nameof(Custom_Contact_Parole_Valid_From_Date)).OldIsNull(),
            Custom_Contact_Parole_Valid_To_Date = Context.TryParseDateOnly(nameof(Custom_Contact_Parole_Valid_To_Date)).OldIsNull(),
            Custom_Contact_Arrival_Date = Context.TryParseDateOnly(nameof(Custom_Contact_Arrival_Date)).OldIsNull(),
            Custom_Contact_Ead_Valid_From_Date = Context.TryParseDateOnly(nameof(Custom_Contact_Ead_Valid_From_Date)).OldIsNull(),
            Custom_Contact_Ead_Valid_To_Date = Context.TryParseDateOnly(nameof(Custom_Contact_Ead_Valid_To_Date)).OldIsNull(),
            Custom_Contact_Biomtric_Scan_Date = Context.TryParseDateOnly(nameof(Custom_Contact_Biomtric_Scan_Date)).OldIsNull(),
            Custom_Contact_Fingerprint_Date = Context.TryParseDateOnly(nameof(Custom_Contact_Fingerprint_Date)).OldIsNull(),
            Custom_Contact_Gc_Valid_From_Date = Context.TryParseDateOnly(nameof(Custom_Contact_Gc_Valid_From_Date)).OldIsNull(),
            Custom_Contact_Gc_Valid_To_Date = Context.TryParseDateOnly(nameof(Custom_Contact_Gc_Valid_To_Date)).OldIsNull(),
            Custom_Contact_Passport_Expiry_Date = Context.TryParseDateOnly(nameof(Custom_Contact_Passport_Expiry_Date)).OldIsNull(),
            Custom_Contact_Passport_Issue_Date = Context.TryParseDateOnly(nameof(Custom_Contact_Passport_Issue_Date)).OldIsNull(),
            Custom_Contact_Fnle_Visa_Expirationy_Date = Context.TryParseDateOnly(nameof(Custom_Contact_Fnle_Visa_Expirationy_Date)).OldIsNull(),
            Custom_Contact_Fnle_Visa_Issue_Date = Context.TryParseDateOnly(nameof(Custom_Contact_Fnle_Visa_Issue_Date)).OldIsNull(),
            Custom_Contact_I94_Renewal_Date = Context.TryParseDateOnly(nameof(Custom_Contact_I94_Renewal_Date)).OldIsNull(),
            Custom_Contact_I94_Valid_From_Date = Context.TryParseDateOnly(nameof(Custom_Contact_I94_Valid_From_Date)).OldIsNull(),
            Custom_Contact_Imonthig_Stat_Expir = Context.TryParseDateOnly(nameof(Custom_Contact_Imonthig_Stat_Expir)).OldIsNull(),
            Custom_Contact_Arrival_Date_Day = Context.TryParseLong(nameof(Custom_Contact_Arrival_Date_Day)).DefaultIsNull(0),
            Custom_Contact_Arrival_Date_Month = Context.TryParseLong(nameof(Custom_Contact_Arrival_Date_Month)).DefaultIsNull(0),
            Custom_Contact_Arrival_Date_Year = Context.TryParseLong(nameof(Custom_Contact_Arrival_Date_Year)).DefaultIsNull(0),
            Custom_Contact_Dateofbirth_Day = Context.TryParseLong(nameof(Custom_Contact_Dateofbirth_Day)).DefaultIsNull(0),
            Custom_Contact_Dateofbirth_Month = Context.TryParseLong(nameof(Custom_Contact_Dateofbirth_Month)).DefaultIsNull(0),
            Custom_Contact_Dateofbirth_Year = Context.TryParseLong(nameof(Custom_Contact_Dateofbirth_Year)).DefaultIsNull(0),
            Custom_Contact_Hired_Date_Day = Context.TryParseLong(nameof(Custom_Contact_Hired_Date_Day)).DefaultIsNull(0),
            Custom_Contact_Hired_Date_Month = Context.TryParseLong(nameof(Custom_Contact_Hired_Date_Month)).DefaultIsNull(0),
            Custom_Contact_Hired_Date_Year = Context.TryParseLong(nameof(Custom_Contact_Hired_Date_Year)).DefaultIsNull(0),
            Custom_Contact_Fnle_Control = Context.TryParseLong(nameof(Custom_Contact_Fnle_Control)),
            Custom_Contact_I94_Renewal_Day = Context.TryParseLong(nameof(Custom_Contact_I94_Renewal_Day)).DefaultIsNull(0),
            Custom_Contact_I94_Renewal_Month = Context.TryParseLong(nameof(Custom_Contact_I94_Renewal_Month)).DefaultIsNull(0),
            Custom_Contact_I94_Renewal_Year = Context.TryParseLong(nameof(Custom_Contact_I94_Renewal_Year)).DefaultIsNull(0),
            Custom_Contact_I94_Valid_From_Day = Context.TryParseLong(nameof(Custom_Contact_I94_Valid_From_Day)).DefaultIsNull(0),
            Custom_Contact_I94_Valid_From_Month = Context.TryParseLong(nameof(Custom_Contact_I94_Valid_From_Month)).DefaultIsNull(0),
            Custom_Contact_I94_Valid_From_Year = Context.TryParseLong(nameof(Custom_Contact_I94_Valid_From_Year)).DefaultIsNull(0),
            Custom_Contact_Id_Claim_Extended = Context.TryParseLong(nameof(Custom_Contact_Id_Claim_Extended)),
            Custom_Contact_Imonthig_Stat_Expir_Day = Context.TryParseLong(nameof(Custom_Contact_Imonthig_Stat_Expir_Day)).DefaultIsNull(0),
            Custom_Contact_Imonthig_Stat_Expir_Month = Context.TryParseLong(nameof(Custom_Contact_Imonthig_Stat_Expir_Month)).DefaultIsNull(0),
            Custom_Contact_Imonthig_Stat_Expir_Year = Context.TryParseLong(nameof(Custom_Contact_Imonthig_Stat_Expir_Year)).DefaultIsNull(0),
            Custom_Contact_Alien_Number = Context.TryParseString(nameof(Custom_Contact_Alien_Number)),
            Custom_Contact_Apd_Imonthig_Stat = Context.TryParseString(nameof(Custom_Contact_Apd_Imonthig_Stat)),
            Custom_Contact_Apd_Rcpt_Number = Context.TryParseString(nameof(Custom_Contact_Apd_Rcpt_Number)),
            Custom_Contact_Co_Applicant_Travel = Context.TryParseString(nameof(Custom_Contact_Co_Applicant_Travel)),
            Custom_Contact_Couns_City_Name = Context.TryParseString(nameof(Custom_Contact_Couns_City_Name)),
            Custom_Contact_Couns_Stat_Country_Name = Context.TryParseString(nameof(Custom_Contact_Couns_Stat_Country_Name)),
            Custom_Contact_Country_Of_Birth = Context.TryParseString(nameof(Custom_Contact_Country_Of_Birth)),
            Custom_Contact_Ead_Id = Context.TryParseString(nameof(Custom_Contact_Ead_Id)),
            Custom_Contact_Experience = Context.TryParseString(nameof(Custom_Contact_Experience)),
            Custom_Contact_Fbi_Cleared_Date = Context.TryParseString(nameof(Custom_Contact_Fbi_Cleared_Date)),
            Custom_Contact_Affidavit_Sign_Date = Context.TryParseString(nameof(Custom_Contact_Affidavit_Sign_Date)),
            Custom_Contact_Arc_No = Context.TryParseString(nameof(Custom_Contact_Arc_No)),
            Custom_Contact_Arrival_Passport_Number = Context.TryParseString(nameof(Custom_Contact_Arrival_Passport_Number)),
            Custom_Contact_Arrive_Carrier = Context.TryParseString(nameof(Custom_Contact_Arrive_Carrier)),
            Custom_Contact_Arrive_Method = Context.TryParseString(nameof(Custom_Contact_Arrive_Method)),
            Custom_Contact_Auth_Stay_Exp_Date = Context.TryParseString(nameof(Custom_Contact_Auth_Stay_Exp_Date)),
            Custom_Contact_Birth_Cer_No = Context.TryParseString(nameof(Custom_Contact_Birth_Cer_No)),
            Custom_Contact_Country_Issue = Context.TryParseString(nameof(Custom_Contact_Country_Issue)),
            Custom_Contact_Country_Of_Nationality = Context.TryParseString(nameof(Custom_Contact_Country_Of_Nationality)),
            Custom_Contact_Currnt_Job_Imonthid_Supvsor_Title = Context.TryParseString(nameof(Custom_Contact_Currnt_Job_Imonthid_Supvsor_Title)),
            Custom_Contact_Currnt_Job_Supvised_Empls_Titles = Context.TryParseString(nameof(Custom_Contact_Currnt_Job_Supvised_Empls_Titles)),
            Custom_Contact_Date_Of_Hiring_From = Context.TryParseString(nameof(Custom_Contact_Date_Of_Hiring_From)),
            Custom_Contact_Date_Of_Hiring_From_Day = Context.TryParseString(nameof(Custom_Contact_Date_Of_Hiring_From_Day)),
            Custom_Contact_Date_Of_Hiring_From_Month = Context.TryParseString(nameof(Custom_Contact_Date_Of_Hiring_From_Month)),
            Custom_Contact_Date_Of_Hiring_From_Year = Context.TryParseString(nameof(Custom_Contact_Date_Of_Hiring_From_Year)),
            Custom_Contact_Date_Of_Hiring_To = Context.TryParseString(nameof(Custom_Contact_Date_Of_Hiring_To)),
            Custom_Contact_Date_Of_Hiring_To_Day = Context.TryParseString(nameof(Custom_Contact_Date_Of_Hiring_To_Day)),
            Custom_Contact_Date_Of_Hiring_To_Month = Context.TryParseString(nameof(Custom_Contact_Date_Of_Hiring_To_Month)),
            Custom_Contact_Date_Of_Hiring_To_Year = Context.TryParseString(nameof(Custom_Contact_Date_Of_Hiring_To_Year)),
            Custom_Contact_Denied_Visa_Type = Context.TryParseString(nameof(Custom_Contact_Denied_Visa_Type)),
            Custom_Contact_Departure_Carrier = Context.TryParseString(nameof(Custom_Contact_Departure_Carrier)),
            Custom_Contact_Dept_Prc_Number = Context.TryParseString(nameof(Custom_Contact_Dept_Prc_Number)),
            Custom_Contact_Ead_Imonthig_Stat = Context.TryParseString(nameof(Custom_Contact_Ead_Imonthig_Stat)),
            Custom_Contact_Ead_Number = Context.TryParseString(nameof(Custom_Contact_Ead_Number)),
            Custom_Contact_Ever_Lost_Passport = Context.TryParseString(nameof(Custom_Contact_Ever_Lost_Passport)),
            Custom_Contact_Filed_Date = Context.TryParseString(nameof(Custom_Contact_Filed_Date)),
            Custom_Contact_Fileument = Context.TryParseString(nameof(Custom_Contact_Fileument)),
            Custom_Contact_Filing_Location = Context.TryParseString(nameof(Custom_Contact_Filing_Location)),
            Custom_Contact_Firm_Issue_Date = Context.TryParseString(nameof(Custom_Contact_Firm_Issue_Date)),
            Custom_Contact_First_H1B_Date = Context.TryParseString(nameof(Custom_Contact_First_H1B_Date)),
            Custom_Contact_First_H1B_Date_Expiry = Context.TryParseString(nameof(Custom_Contact_First_H1B_Date_Expiry)),
            Custom_Contact_Fngr_Prnt_Id_Num = Context.TryParseString(nameof(Custom_Contact_Fngr_Prnt_Id_Num)),
            Custom_Contact_Former_Nationality_Country = Context.TryParseString(nameof(Custom_Contact_Former_Nationality_Country)),
            Custom_Contact_Gc_Imonthig_Stat = Context.TryParseString(nameof(Custom_Contact_Gc_Imonthig_Stat)),
            Custom_Contact_Hired_Date = Context.TryParseString(nameof(Custom_Contact_Hired_Date)),
            Custom_Contact_Hourly_Wage = Context.TryParseString(nameof(Custom_Contact_Hourly_Wage)),
            Custom_Contact_I20_Updated_By = Context.TryParseString(nameof(Custom_Contact_I20_Updated_By)),
            Custom_Contact_I20_Updated_Ts = Context.TryParseString(nameof(Custom_Contact_I20_Updated_Ts)),
            Custom_Contact_I20_Valid_From_Date = Context.TryParseString(nameof(Custom_Contact_I20_Valid_From_Date)),
            Custom_Contact_I20_Valid_To_Date = Context.TryParseString(nameof(Custom_Contact_I20_Valid_To_Date)),
            Custom_Contact_I212_App_Filling_Status = Context.TryParseString(nameof(Custom_Contact_I212_App_Filling_Status)),
            Custom_Contact_I212_Form_Submission = Context.TryParseString(nameof(Custom_Contact_I212_Form_Submission)),
            Custom_Contact_I797_Appr_Rcpt_Date = Context.TryParseString(nameof(Custom_Contact_I797_Appr_Rcpt_Date)),
            Custom_Contact_I797_Appr_Rcpt_Number = Context.TryParseString(nameof(Custom_Contact_I797_Appr_Rcpt_Number)),
            Custom_Contact_I797_Approved_Date = Context.TryParseString(nameof(Custom_Contact_I797_Approved_Date)),
            Custom_Contact_I797_Cmonthnts = Context.TryParseString(nameof(Custom_Contact_I797_Cmonthnts)),
            Custom_Contact_I797_Rcvd_At_Govt_Date = Context.TryParseString(nameof(Custom_Contact_I797_Rcvd_At_Govt_Date)),
            Custom_Contact_I797_Sent_To_Govt_Date = Context.TryParseString(nameof(Custom_Contact_I797_Sent_To_Govt_Date)),
            Custom_Contact_I797_Status = Context.TryParseString(nameof(Custom_Contact_I797_Status)),
            Custom_Contact_I797_Valid_From_Date = Context.TryParseString(nameof(Custom_Contact_I797_Valid_From_Date)),
            Custom_Contact_I797_Valid_Till_Date = Context.TryParseString(nameof(Custom_Contact_I797_Valid_Till_Date)),
            Custom_Contact_I821_App_Filling_Status = Context.TryParseString(nameof(Custom_Contact_I821_App_Filling_Status)),
            Custom_Contact_I94_Arrival_Place = Context.TryParseString(nameof(Custom_Contact_I94_Arrival_Place)),
            Custom_Contact_I94_Departure_Place = Context.TryParseString(nameof(Custom_Contact_I94_Departure_Place)),
            Custom_Contact_I94_Fname = Context.TryParseString(nameof(Custom_Contact_I94_Fname)),
            Custom_Contact_I94_Info_Comonthents = Context.TryParseString(nameof(Custom_Contact_I94_Info_Comonthents)),
            Custom_Contact_I94_Lname = Context.TryParseString(nameof(Custom_Contact_I94_Lname)),
            Custom_Contact_I94_Mname = Context.TryParseString(nameof(Custom_Contact_I94_Mname)),
            Custom_Contact_I94_State_Arrival = Context.TryParseString(nameof(Custom_Contact_I94_State_Arrival)),
            Custom_Contact_I94_Visa_Number = Context.TryParseString(nameof(Custom_Contact_I94_Visa_Number)),
            Custom_Contact_Ident_Marks = Context.TryParseString(nameof(Custom_Contact_Ident_Marks)),
            Custom_Contact_Ini_L_H_Cmonthnts = Context.TryParseString(nameof(Custom_Contact_Ini_L_H_Cmonthnts)),
            Custom_Contact_Ini_L_H_Status_Visa_Type = Context.TryParseString(nameof(Custom_Contact_Ini_L_H_Status_Visa_Type)),
            Custom_Contact_Ins_File_Comonthents = Context.TryParseString(nameof(Custom_Contact_Ins_File_Comonthents)),
            Custom_Contact_Lca_Date_Of_Hiring_From = Context.TryParseString(nameof(Custom_Contact_Lca_Date_Of_Hiring_From)),
            Custom_Contact_Lca_Date_Of_Hiring_From_Day = Context.TryParseString(nameof(Custom_Contact_Lca_Date_Of_Hiring_From_Day)),
            Custom_Contact_Lca_Date_Of_Hiring_From_Month = Context.TryParseString(nameof(Custom_Contact_Lca_Date_Of_Hiring_From_Month)),
            Custom_Contact_Lca_Date_Of_Hiring_From_Year = Context.TryParseString(nameof(Custom_Contact_Lca_Date_Of_Hiring_From_Year)),
            Custom_Contact_Lca_Date_Of_Hiring_To = Context.TryParseString(nameof(Custom_Contact_Lca_Date_Of_Hiring_To)),
            Custom_Contact_Lca_Date_Of_Hiring_To_Day = Context.TryParseString(nameof(Custom_Contact_Lca_Date_Of_Hiring_To_Day)),
            Custom_Contact_Lca_Date_Of_Hiring_To_Month = Context.TryParseString(nameof(Custom_Contact_Lca_Date_Of_Hiring_To_Month)),
            Custom_Contact_Lca_Date_Of_Hiring_To_Year = Context.TryParseString(nameof(Custom_Contact_Lca_Date_Of_Hiring_To_Year)),
            Custom_Contact_Most_Frequently_Used_Lang = Context.TryParseString(nameof(Custom_Contact_Most_Frequently_Used_Lang)),
            Custom_Contact_Nationality = Context.TryParseString(nameof(Custom_Contact_Nationality)),
            Custom_Contact_Native_Lang_Name = Context.TryParseString(nameof(Custom_Contact_Native_Lang_Name)),
            Custom_Contact_Name_On_I94_Rec = Context.TryParseString(nameof(Custom_Contact_Name_On_I94_Rec)),
            Custom_Contact_Nvc_Num = Context.TryParseString(nameof(Custom_Contact_Nvc_Num)),
            Custom_Contact_Other_Vaid_Type = Context.TryParseString(nameof(Custom_Contact_Other_Vaid_Type)),
            Custom_Contact_Passport_Fname = Context.TryParseString(nameof(Custom_Contact_Passport_Fname)),
            Custom_Contact_Passport_Lname = Context.TryParseString(nameof(Custom_Contact_Passport_Lname)),
            Custom_Contact_Passport_Miname = Context.TryParseString(nameof(Custom_Contact_Passport_Miname)),
            Custom_Contact_Passport_Number = Context.TryParseString(nameof(Custom_Contact_Passport_Number)),
            Custom_Contact_Passpt_Issuing_Country = Context.TryParseString(nameof(Custom_Contact_Passpt_Issuing_Country)),
            Custom_Contact_Provide_Receipt = Context.TryParseString(nameof(Custom_Contact_Provide_Receipt)),
            Custom_Contact_Psp_Info_Comonthents = Context.TryParseString(nameof(Custom_Contact_Psp_Info_Comonthents)),
            Custom_Contact_Re_Entry_Exp_Date = Context.TryParseString(nameof(Custom_Contact_Re_Entry_Exp_Date)),
            Custom_Contact_Resi_Since_Date = Context.TryParseString(nameof(Custom_Contact_Resi_Since_Date)),
            Custom_Contact_Specify_Other_Number = Context.TryParseString(nameof(Custom_Contact_Specify_Other_Number)),
            Custom_Contact_State_Of_Birth = Context.TryParseString(nameof(Custom_Contact_State_Of_Birth)),
            Custom_Contact_Terminated_Date = Context.TryParseString(nameof(Custom_Contact_Terminated_Date)),
            Custom_Contact_Terminated_Date_Day = Context.TryParseString(nameof(Custom_Contact_Terminated_Date_Day)),
            Custom_Contact_Terminated_Date_Month = Context.TryParseString(nameof(Custom_Contact_Terminated_Date_Month)),
            Custom_Contact_Terminated_Date_Year = Context.TryParseString(nameof(Custom_Contact_Terminated_Date_Year)),
            Custom_Contact_Timezone = Context.TryParseString(nameof(Custom_Contact_Timezone)),
            Custom_Contact_Track_Tax = Context.TryParseString(nameof(Custom_Contact_Track_Tax)),
            Custom_Contact_Type_Visa = Context.TryParseString(nameof(Custom_Contact_Type_Visa)),
            Custom_Contact_Uscis_Rpt_No_I212 = Context.TryParseString(nameof(Custom_Contact_Uscis_Rpt_No_I212)),
            Custom_Contact_Uscis_Rpt_No_I821 = Context.TryParseString(nameof(Custom_Contact_Uscis_Rpt_No_I821)),
            Custom_Contact_Visa_Fname = Context.TryParseString(nameof(Custom_Contact_Visa_Fname)),
            Custom_Contact_Visa_Info_Comonthents = Context.TryParseString(nameof(Custom_Contact_Visa_Info_Comonthents)),
            Custom_Contact_Visa_Lbl_No = Context.TryParseString(nameof(Custom_Contact_Visa_Lbl_No)),
            Custom_Contact_Visa_Lname = Context.TryParseString(nameof(Custom_Contact_Visa_Lname)),
            Custom_Contact_Visa_Miname = Context.TryParseString(nameof(Custom_Contact_Visa_Miname)),
            Custom_Contact_Visa_Number = Context.TryParseString(nameof(Custom_Contact_Visa_Number)),
            Custom_Contact_Visa_Reject_Ind = Context.TryParseString(nameof(Custom_Contact_Visa_Reject_Ind)),
            Custom_Contact_Visa_Reject_Reason = Context.TryParseString(nameof(Custom_Contact_Visa_Reject_Reason)),
            Custom_Contact_Visa_Request_Check = Context.TryParseString(nameof(Custom_Contact_Visa_Request_Check)),
            Custom_Contact_Visa_Stamped = Context.TryParseString(nameof(Custom_Contact_Visa_Stamped)),
            Custom_Contact_Weekly_Wage = Context.TryParseString(nameof(Custom_Contact_Weekly_Wage)),
            Custom_Contact_Fnle_Languages = Context.TryParseString(nameof(Custom_Contact_Fnle_Languages)),
            Custom_Contact_Fnle_Place_Of_Issue = Context.TryParseString(nameof(Custom_Contact_Fnle_Place_Of_Issue)),
            Custom_Contact_Fnle_Visa = Context.TryParseString(nameof(Custom_Contact_Fnle_Visa)),
            Custom_Contact_Fnle_Visa_Type = Context.TryParseString(nameof(Custom_Contact_Fnle_Visa_Type)),
            Custom_Contact_I_94_Number = Context.TryParseString(nameof(Custom_Contact_I_94_Number)),
            Custom_Contact_Imonthg_Type = Context.TryParseString(nameof(Custom_Contact_Imonthg_Type)),
            Custom_Contact_Imonthig_Stat = Context.TryParseString(nameof(Custom_Contact_Imonthig_Stat)),
            Custom_Contact_Imonthig_Stat_Others = Context.TryParseString(nameof(Custom_Contact_Imonthig_Stat_Others)),
            Custom_Contact_Number_Of_Dependnt = Context.TryParseString(nameof(Custom_Contact_Number_Of_Dependnt)),
            Custom_Contact_Passpt_Issu_Place = Context.TryParseString(nameof(Custom_Contact_Passpt_Issu_Place)),
            Custom_Contact_Passpt_Issue_Country = Context.TryParseString(nameof(Custom_Contact_Passpt_Issue_Country)),
            Custom_Contact_Passpt_Issue_State = Context.TryParseString(nameof(Custom_Contact_Passpt_Issue_State)),
            Custom_Contact_Petition_Expiration = Context.TryParseString(nameof(Custom_Contact_Petition_Expiration)),
            Custom_Contact_Place_Of_Birth = Context.TryParseString(nameof(Custom_Contact_Place_Of_Birth)),
            Custom_Contact_Prev_H1B_Recpt_Number = Context.TryParseString(nameof(Custom_Contact_Prev_H1B_Recpt_Number)),
            Custom_Contact_Prev_H1B_Stamp = Context.TryParseString(nameof(Custom_Contact_Prev_H1B_Stamp)),
            Custom_Contact_Qualification = Context.TryParseString(nameof(Custom_Contact_Qualification)),
            Custom_Contact_Visa_Key = Context.TryParseString(nameof(Custom_Contact_Visa_Key)),
            Created_At = Context.Created_At(nameof(Created_At)),
            Created_By = Context.Created_By(nameof(Created_By)),
            Updated_At = Context.Updated_At(nameof(Updated_At)),
            Updated_By = Context.Updated_By(nameof(Updated_By))
        };

    /// <summary>
    /// Builds the query text and returns the sequence from LegacyParser.ListAsync directly; this
    /// method contains no await of its own. ConnectionString and ConnectionType are passed on
    /// unchanged, and Token defaults to none and is passed through for cancellation. Every call
    /// builds the same text and returns a new sequence.
    /// </summary>
    public static IAsyncEnumerable<ContactCustomValue> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // A verbatim interpolated string with no holes, so its content is fixed. Any literal brace
        // added to it would need doubling because of the $ prefix. Each alias must match a
        // property name letter for letter. The base fields are aliased from CreatedDate,
        // Createdby, ModifiedDate and Modifiedby. With no WHERE clause the query selects every row
        // of tblcontact_custom. The leading block comment travels with the statement text and does
        // not change the result.
        var tsql = @$"
/* [ContactCustomValue.cs][Semantics] */ SELECT 
   [ContactID] as [Contact_Id] , 
   [Is_Any_Other_Nationality] as [Custom_Contact_Is_Any_Other_Nationality] , 
   [Is_Application_File] as [Custom_Contact_Is_Application_File] , 
   [Is_Arrival_Departure_Record] as [Custom_Contact_Is_Arrival_Departure_Record] , 
   [Is_Clan_Tribe_Name] as [Custom_Contact_Is_Clan_Tribe_Name] , 
   [Is_Firm_Issue_Date] as [Custom_Contact_Is_Firm_Issue_Date] , 
   [Is_Gc_Approved] as [Custom_Contact_Is_Gc_Approved] , 
   [Is_I94_Chng_Status_Alert] as [Custom_Contact_Is_I94_Chng_Status_Alert] , 
   [Is_I94_DS] as [Custom_Contact_Is_I94_Ds] , 
   [Is_Ini_L_H_Alert] as [Custom_Contact_Is_Ini_L_H_Alert] , 
   [Is_Passport_Expiration_Alert] as [Custom_Contact_Is_Passport_Expiration_Alert] , 
   [Apd_Valid_Expiration_Alert] as [Custom_Contact_Apd_Valid_Expiration_Alert] , 
   [Ead_Valid_Expiration_Alert] as [Custom_Contact_Ead_Valid_Expiration_Alert] , 
   [Gc_Valid_Expiration_Alert] as [Custom_Contact_Gc_Valid_Expiration_Alert] , 
   [Has_Valid_Passport] as [Custom_Contact_Has_Valid_Passport] , 
   [I797_Valid_Expiration_Alert] as [Custom_Contact_I797_Valid_Expiration_Alert] , 
   [I94_Valid_Expiration_Alert] as [Custom_Contact_I94_Valid_Expiration_Alert] , 
   [Visa_Valid_Expiration_Alert] as [Custom_Contact_Visa_Valid_Expiration_Alert] , 
   [I94_Admitted] as [Custom_Contact_I94_Admitted] , 
   [I94_Inspected] as [Custom_Contact_I94_Inspected] , 
   [Parole_Valid_From_Date] as [Custom_Contact_Parole_Valid_From_Date] , 
   [Parole_Valid_To_Date] as [Custom_Contact_Parole_Valid_To_Date] , 
   [Arrival_Date] as [Custom_Contact_Arrival_Date] , 
   [Ead_Valid_From_Date] as [Custom_Contact_Ead_Valid_From_Date] , 
   [Ead_Valid_To_Date] as [Custom_Contact_Ead_Valid_To_Date] , 
   [Biomtric_Scan_Date] as [Custom_Contact_Biomtric_Scan_Date] , 
   [Fingerprint_Date] as [Custom_Contact_Fingerprint_Date] , 
   [Gc_Valid_From_Date] as [Custom_Contact_Gc_Valid_From_Date] , 
   [Gc_Valid_To_Date] as [Custom_Contact_Gc_Valid_To_Date] , 
   [Passport_Expiry_Date] as [Custom_Contact_Passport_Expiry_Date] , 
   [Passport_Issue_Date] as [Custom_Contact_Passport_Issue_Date] , 
   [Fnle_Visa_Expirationy_Date] as [Custom_Contact_Fnle_Visa_Expirationy_Date] , 
   [Fnle_Visa_Issue_Date] as [Custom_Contact_Fnle_Visa_Issue_Date] , 
   [I94_Renewal_Date] as [Custom_Contact_I94_Renewal_Date] , 
   [I94_Valid_From_Date] as [Custom_Contact_I94_Valid_From_Date] , 
   [Imonthig_Stat_Expir] as [Custom_Contact_Imonthig_Stat_Expir] , 
   [Arrival_Date_Day] as [Custom_Contact_Arrival_Date_Day] , 
   [Arrival_Date_Month] as [Custom_Contact_Arrival_Date_Month] , 
   [Arrival_Date_Year] as [Custom_Contact_Arrival_Date_Year] , 
   [Dateofbirth_Day] as [Custom_Contact_Dateofbirth_Day] , 
   [Dateofbirth_Month] as [Custom_Contact_Dateofbirth_Month] , 
   [Dateofbirth_Year] as [Custom_Contact_Dateofbirth_Year] , 
   [Hired_Date_Day] as [Custom_Contact_Hired_Date_Day] , 
   [Hired_Date_Month] as [Custom_Contact_Hired_Date_Month] , 
   [Hired_Date_Year] as [Custom_Contact_Hired_Date_Year] , 
   [Fnle_Control] as [Custom_Contact_Fnle_Control] , 
   [I94_Renewal_Day] as [Custom_Contact_I94_Renewal_Day] , 
   [I94_Renewal_Month] as [Custom_Contact_I94_Renewal_Month] , 
   [I94_Renewal_Year] as [Custom_Contact_I94_Renewal_Year] , 
   [I94_Valid_From_Day] as [Custom_Contact_I94_Valid_From_Day] , 
   [I94_Valid_From_Month] as [Custom_Contact_I94_Valid_From_Month] , 
   [I94_Valid_From_Year] as [Custom_Contact_I94_Valid_From_Year] , 
   [Id_Claim_Extended] as [Custom_Contact_Id_Claim_Extended] , 
   [Imonthig_Stat_Expir_Day] as [Custom_Contact_Imonthig_Stat_Expir_Day] , 
   [Imonthig_Stat_Expir_Month] as [Custom_Contact_Imonthig_Stat_Expir_Month] , 
   [Imonthig_Stat_Expir_Year] as [Custom_Contact_Imonthig_Stat_Expir_Year] , 
   [Alien_Number] as [Custom_Contact_Alien_Number] , 
   [Apd_Imonthig_Stat] as [Custom_Contact_Apd_Imonthig_Stat] , 
   [Apd_Rcpt_Number] as [Custom_Contact_Apd_Rcpt_Number] , 
   [Co_Applicant_Travel] as [Custom_Contact_Co_Applicant_Travel] , 
   [Couns_City_Name] as [Custom_Contact_Couns_City_Name] , 
   [Couns_Stat_Country_Name] as [Custom_Contact_Couns_Stat_Country_Name] , 
   [Country_Of_Birth] as [Custom_Contact_Country_Of_Birth] , 
   [Ead_Id] as [Custom_Contact_Ead_Id] , 
   [Experience] as [Custom_Contact_Experience] , 
   [Fbi_Cleared_Date] as [Custom_Contact_Fbi_Cleared_Date] , 
   [Affidavit_Sign_Date] as [Custom_Contact_Affidavit_Sign_Date] , 
   [Arc_No] as [Custom_Contact_Arc_No] , 
   [Arrival_Passport_Number] as [Custom_Contact_Arrival_Passport_Number] , 
   [Arrive_Carrier] as [Custom_Contact_Arrive_Carrier] , 
   [Arrive_Method] as [Custom_Contact_Arrive_Method] , 
   [Auth_Stay_Exp_Date] as [Custom_Contact_Auth_Stay_Exp_Date] , 
   [Birth_Cer_No] as [Custom_Contact_Birth_Cer_No] , 
   [Country_Issue] as [Custom_Contact_Country_Issue] , 
   [Country_Of_Nationality] as [Custom_Contact_Country_Of_Nationality] , 
   [Currnt_Job_Imonthid_Supvsor_Title] as [Custom_Contact_Currnt_Job_Imonthid_Supvsor_Title] , 
   [Currnt_Job_Supvised_Empls_Titles] as [Custom_Contact_Currnt_Job_Supvised_Empls_Titles] , 
   [Date_Of_Hiring_From] as [Custom_Contact_Date_Of_Hiring_From] , 
   [Date_Of_Hiring_From_Day] as [Custom_Contact_Date_Of_Hiring_From_Day] , 
   [Date_Of_Hiring_From_Month] as [Custom_Contact_Date_Of_Hiring_From_Month] , 
   [Date_Of_Hiring_From_Year] as [Custom_Contact_Date_Of_Hiring_From_Year] , 
   [Date_Of_Hiring_To] as [Custom_Contact_Date_Of_Hiring_To] , 
   [Date_Of_Hiring_To_Day] as [Custom_Contact_Date_Of_Hiring_To_Day] , 
   [Date_Of_Hiring_To_Month] as [Custom_Contact_Date_Of_Hiring_To_Month] , 
   [Date_Of_Hiring_To_Year] as [Custom_Contact_Date_Of_Hiring_To_Year] , 
   [Denied_Visa_Type] as [Custom_Contact_Denied_Visa_Type] , 
   [Departure_Carrier] as [Custom_Contact_Departure_Carrier] , 
   [Dept_Prc_Number] as [Custom_Contact_Dept_Prc_Number] , 
   [Ead_Imonthig_Stat] as [Custom_Contact_Ead_Imonthig_Stat] , 
   [Ead_Number] as [Custom_Contact_Ead_Number] , 
   [Ever_Lost_Passport] as [Custom_Contact_Ever_Lost_Passport] , 
   [Filed_Date] as [Custom_Contact_Filed_Date] , 
   [Fileument] as [Custom_Contact_Fileument] , 
   [Filing_Location] as [Custom_Contact_Filing_Location] , 
   [Firm_Issue_Date] as [Custom_Contact_Firm_Issue_Date] , 
   [First_H1B_Date] as [Custom_Contact_First_H1B_Date] , 
   [First_H1B_Date_Expiry] as [Custom_Contact_First_H1B_Date_Expiry] , 
   [Fngr_Prnt_Id_Num] as [Custom_Contact_Fngr_Prnt_Id_Num] , 
   [Former_Nationality_Country] as [Custom_Contact_Former_Nationality_Country] , 
   [Gc_Imonthig_Stat] as [Custom_Contact_Gc_Imonthig_Stat] , 
   [Hired_Date] as [Custom_Contact_Hired_Date] , 
   [Hourly_Wage] as [Custom_Contact_Hourly_Wage] , 
   [I20_Updated_By] as [Custom_Contact_I20_Updated_By] , 
   [I20_Updated_Ts] as [Custom_Contact_I20_Updated_Ts] , 
   [I20_Valid_From_Date] as [Custom_Contact_I20_Valid_From_Date] , 
   [I20_Valid_To_Date] as [Custom_Contact_I20_Valid_To_Date] , 
   [I212_App_Filling_Status] as [Custom_Contact_I212_App_Filling_Status] , 
   [I212_Form_Submission] as [Custom_Contact_I212_Form_Submission] , 
   [I797_Appr_Rcpt_Date] as [Custom_Contact_I797_Appr_Rcpt_Date] , 
   [I797_Appr_Rcpt_Number] as [Custom_Contact_I797_Appr_Rcpt_Number] , 
   [I797_Approved_Date] as [Custom_Contact_I797_Approved_Date] , 
   [I797_Cmonthnts] as [Custom_Contact_I797_Cmonthnts] , 
   [I797_Rcvd_At_Govt_Date] as [Custom_Contact_I797_Rcvd_At_Govt_Date] , 
   [I797_Sent_To_Govt_Date] as [Custom_Contact_I797_Sent_To_Govt_Date] , 
   [I797_Status] as [Custom_Contact_I797_Status] , 
   [I797_Valid_From_Date] as [Custom_Contact_I797_Valid_From_Date] , 
   [I797_Valid_Till_Date] as [Custom_Contact_I797_Valid_Till_Date] , 
   [I821_App_Filling_Status] as [Custom_Contact_I821_App_Filling_Status] , 
   [I94_Arrival_Place] as [Custom_Contact_I94_Arrival_Place] , 
   [I94_Departure_Place] as [Custom_Contact_I94_Departure_Place] , 
   [I94_Fname] as [Custom_Contact_I94_Fname] , 
   [I94_Info_Comonthents] as [Custom_Contact_I94_Info_Comonthents] , 
   [I94_Lname] as [Custom_Contact_I94_Lname] , 
   [I94_Mname] as [Custom_Contact_I94_Mname] , 
   [I94_State_Arrival] as [Custom_Contact_I94_State_Arrival] , 
   [I94_Visa_Number] as [Custom_Contact_I94_Visa_Number] , 
   [Ident_Marks] as [Custom_Contact_Ident_Marks] , 
   [Ini_L_H_Cmonthnts] as [Custom_Contact_Ini_L_H_Cmonthnts] , 
   [Ini_L_H_Status_Visa_Type] as [Custom_Contact_Ini_L_H_Status_Visa_Type] , 
   [Ins_File_Comonthents] as [Custom_Contact_Ins_File_Comonthents] , 
   [Lca_Date_Of_Hiring_From] as [Custom_Contact_Lca_Date_Of_Hiring_From] , 
   [Lca_Date_Of_Hiring_From_Day] as [Custom_Contact_Lca_Date_Of_Hiring_From_Day] , 
   [Lca_Date_Of_Hiring_From_Month] as [Custom_Contact_Lca_Date_Of_Hiring_From_Month] , 
   [Lca_Date_Of_Hiring_From_Year] as [Custom_Contact_Lca_Date_Of_Hiring_From_Year] , 
   [Lca_Date_Of_Hiring_To] as [Custom_Contact_Lca_Date_Of_Hiring_To] , 
   [Lca_Date_Of_Hiring_To_Day] as [Custom_Contact_Lca_Date_Of_Hiring_To_Day] , 
   [Lca_Date_Of_Hiring_To_Month] as [Custom_Contact_Lca_Date_Of_Hiring_To_Month] , 
   [Lca_Date_Of_Hiring_To_Year] as [Custom_Contact_Lca_Date_Of_Hiring_To_Year] , 
   [Most_Frequently_Used_Lang] as [Custom_Contact_Most_Frequently_Used_Lang] , 
   [Nationality] as [Custom_Contact_Nationality] , 
   [Native_Lang_Name] as [Custom_Contact_Native_Lang_Name] , 
   [Name_On_I94_Rec] as [Custom_Contact_Name_On_I94_Rec] , 
   [Nvc_Num] as [Custom_Contact_Nvc_Num] , 
   [Other_Vaid_Type] as [Custom_Contact_Other_Vaid_Type] , 
   [Passport_Fname] as [Custom_Contact_Passport_Fname] , 
   [Passport_Lname] as [Custom_Contact_Passport_Lname] , 
   [Passport_Miname] as [Custom_Contact_Passport_Miname] , 
   [Passport_Number] as [Custom_Contact_Passport_Number] , 
   [Passpt_Issuing_Country] as [Custom_Contact_Passpt_Issuing_Country] , 
   [Provide_Receipt] as [Custom_Contact_Provide_Receipt] , 
   [Psp_Info_Comonthents] as [Custom_Contact_Psp_Info_Comonthents] , 
   [Re_Entry_Exp_Date] as [Custom_Contact_Re_Entry_Exp_Date] , 
   [Resi_Since_Date] as [Custom_Contact_Resi_Since_Date] , 
   [Specify_Other_Number] as [Custom_Contact_Specify_Other_Number] , 
   [State_Of_Birth] as [Custom_Contact_State_Of_Birth] , 
   [Terminated_Date] as [Custom_Contact_Terminated_Date] , 
   [Terminated_Date_Day] as [Custom_Contact_Terminated_Date_Day] , 
   [Terminated_Date_Month] as [Custom_Contact_Terminated_Date_Month] , 
   [Terminated_Date_Year] as [Custom_Contact_Terminated_Date_Year] , 
   [Timezone] as [Custom_Contact_Timezone] , 
   [Track_Tax] as [Custom_Contact_Track_Tax] , 
   [Type_Visa] as [Custom_Contact_Type_Visa] , 
   [Uscis_Rpt_No_I212] as [Custom_Contact_Uscis_Rpt_No_I212] , 
   [Uscis_Rpt_No_I821] as [Custom_Contact_Uscis_Rpt_No_I821] , 
   [Visa_Fname] as [Custom_Contact_Visa_Fname] , 
   [Visa_Info_Comonthents] as [Custom_Contact_Visa_Info_Comonthents] , 
   [Visa_Lbl_No] as [Custom_Contact_Visa_Lbl_No] , 
   [Visa_Lname] as [Custom_Contact_Visa_Lname] , 
   [Visa_Miname] as [Custom_Contact_Visa_Miname] , 
   [Visa_Number] as [Custom_Contact_Visa_Number] , 
   [Visa_Reject_Ind] as [Custom_Contact_Visa_Reject_Ind] , 
   [Visa_Reject_Reason] as [Custom_Contact_Visa_Reject_Reason] , 
   [Visa_Request_Check] as [Custom_Contact_Visa_Request_Check] , 
   [Visa_Stamped] as [Custom_Contact_Visa_Stamped] , 
   [Weekly_Wage] as [Custom_Contact_Weekly_Wage] , 
   [Fnle_Languages] as [Custom_Contact_Fnle_Languages] , 
   [Fnle_Place_Of_Issue] as [Custom_Contact_Fnle_Place_Of_Issue] , 
   [Fnle_Visa] as [Custom_Contact_Fnle_Visa] , 
   [Fnle_Visa_Type] as [Custom_Contact_Fnle_Visa_Type] , 
   [I_94_Number] as [Custom_Contact_I_94_Number] , 
   [Imonthg_Type] as [Custom_Contact_Imonthg_Type] , 
   [Imonthig_Stat] as [Custom_Contact_Imonthig_Stat] , 
   [Imonthig_Stat_Others] as [Custom_Contact_Imonthig_Stat_Others] , 
   [Number_Of_Dependnt] as [Custom_Contact_Number_Of_Dependnt] , 
   [Passpt_Issu_Place] as [Custom_Contact_Passpt_Issu_Place] , 
   [Passpt_Issue_Country] as [Custom_Contact_Passpt_Issue_Country] , 
   [Passpt_Issue_State] as [Custom_Contact_Passpt_Issue_State] , 
   [Petition_Expiration] as [Custom_Contact_Petition_Expiration] , 
   [Place_Of_Birth] as [Custom_Contact_Place_Of_Birth] , 
   [Prev_H1B_Recpt_Number] as [Custom_Contact_Prev_H1B_Recpt_Number] , 
   [Prev_H1B_Stamp] as [Custom_Contact_Prev_H1B_Stamp] , 
   [Qualification] as [Custom_Contact_Qualification] , 
   [Visa_Key] as [Custom_Contact_Visa_Key] , 
    [CreatedDate] as [Created_At] , 
    [Createdby] as [Created_By] , 
    [ModifiedDate] as [Updated_At] , 
    [Modifiedby] as [Updated_By]
 FROM [tblcontact_custom] /* Semantics */;
";
        // Passes the connection details, Parser as the per-row converter, the query text and the
        // token to the shared reader, and returns its sequence unchanged.
        return LegacyParser.ListAsync<ContactCustomValue>(ConnectionString, ConnectionType, Parser, tsql, Token);
    }

    #endregion Semantics

    /// <summary>
    /// Replaces the record's generated ToString with the same shape: the type name, " { ", the
    /// members, then "}". Because this record's PrintMembers always returns true, a space always
    /// comes before the closing brace.
    /// </summary>
    public override string ToString()
    {
        // A new builder on every call, so separate ToString calls share no state.
        var text = new StringBuilder();
        // The type name is a literal, so a type deriving from this record still prints
        // ContactCustomValue unless it overrides ToString.
        text.Append("ContactCustomValue");
        text.Append(" { ");
        // The extra space gives the "value }" ending. For example, with a Contact_Id of 7 the text
        // reads "ContactCustomValue { <base members>, Contact_Id = 7, ... Custom_Contact_Visa_Key
        // = X }".
        if (PrintMembers(text))
            text.Append(' ');
        // The closing brace is added in every case, whatever PrintMembers returned.
        text.Append('}');
        return text.ToString();
    }

    /// <summary>
    /// Writes each property as a "Name = value" pair, separated by ", ", in declaration order,
    /// after whatever the base writes. Strings are appended as is, and a null string appends
    /// nothing. Bools print as True or False. Nullable DateOnly and long values go through Nullable
    /// ToString, which gives empty text when there is no value and otherwise the value's own text.
    /// The method returns true without condition.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        // The ", " is added only when the base wrote something, so the output never starts with a
        // stray comma. If the base writes nothing, the text begins directly with Contact_Id.
        if (base.PrintMembers(builder))
            builder.Append(", ");
        // Labels are string literals, not nameof, so renaming a property leaves its old label here
        // until the label is edited too.
        builder.Append("Contact_Id = ");
        builder.Append(Contact_Id);
        builder.Append(", ");
        // Bool values go through bool.ToString, which gives "True" or "False" regardless of
        // culture.
        builder.Append("Custom_Contact_Is_Any_Other_Nationality = ");
        builder.Append(Custom_Contact_Is_Any_Other_Nationality.ToString());
        builder.Append(", ");
        // Each pair is three appends: label, value, then ", " before the next label. Dropping one
        // separator merges two fields in the output.
        builder.Append("Custom_Contact_Is_Application_File = ");
        builder.Append(Custom_Contact_Is_Application_File.ToString());
        builder.Append(", ");
        builder.Append("Custom_Contact_Is_Arrival_Departure_Record = ");
        builder.Append(Custom_Contact_Is_Arrival_Departure_Record.ToString());
        builder.Append(", ");
        builder.Append("Custom_Contact_Is_Clan_Tribe_Name = ");
        // This Is_ field is a string, so it is appended directly without ToString, unlike the bool
        // flags around it. A null value appends nothing.
        builder.Append(Custom_Contact_Is_Clan_Tribe_Name);
        builder.Append(", ");
        builder.Append("Custom_Contact_Is_Firm_Issue_Date = ");
        builder.Append(Custom_Contact_Is_Firm_Issue_Date.ToString());
        builder.Append(", ");
        builder.Append("Custom_Contact_Is_Gc_Approved = ");
        builder.Append(Custom_Contact_Is_Gc_Approved.ToString());
        builder.Append(", ");
        builder.Append("Custom_Contact_Is_I94_Chng_Status_Alert = ");
        builder.Append(Custom_Contact_Is_I94_Chng_Status_Alert.ToString());
        builder.Append(", ");
        builder.Append("Custom_Contact_Is_I94_Ds = ");
        builder.Append(Custom_Contact_Is_I94_Ds.ToString());
        builder.Append(", ");
        builder.Append("Custom_Contact_Is_Ini_L_H_Alert = ");
        builder.Append(Custom_Contact_Is_Ini_L_H_Alert.ToString());
        builder.Append(", ");
        builder.Append("Custom_Contact_Is_Passport_Expiration_Alert = ");
        builder.Append(Custom_Contact_Is_Passport_Expiration_Alert.ToString());
        builder.Append(", ");
        builder.Append("Custom_Contact_Apd_Valid_Expiration_Alert = ");
        builder.Append(Custom_Contact_Apd_Valid_Expiration_Alert.ToString());
        builder.Append(", ");
        builder.Append("Custom_Contact_Ead_Valid_Expiration_Alert = ");
        builder.Append(Custom_Contact_Ead_Valid_Expiration_Alert.ToString());
        builder.Append(", ");
        builder.Append("Custom_Contact_Gc_Valid_Expiration_Alert = ");
        builder.Append(Custom_Contact_Gc_Valid_Expiration_Alert.ToString());
        builder.Append(", ");
        builder.Append("Custom_Contact_Has_Valid_Passport = ");
        builder.Append(Custom_Contact_Has_Valid_Passport.ToString());
        builder.Append(", ");
        builder.Append("Custom_Contact_I797_Valid_Expiration_Alert = ");
        builder.Append(Custom_Contact_I797_Valid_Expiration_Alert.ToString());
        builder.Append(", ");
        builder.Append("Custom_Contact_I94_Valid_Expiration_Alert = ");
        builder.Append(Custom_Contact_I94_Valid_Expiration_Alert.ToString());
        builder.Append(", ");
        builder.Append("Custom_Contact_Visa_Valid_Expiration_Alert = ");
        builder.Append(Custom_Contact_Visa_Valid_Expiration_Alert.ToString());
        builder.Append(", ");
        // The Admitted and Inspected flags print in declaration order, right before the first
        // date.
        builder.Append("Custom_Contact_I94_Admitted = ");
        builder.Append(Custom_Contact_I94_Admitted.ToString());
        builder.Append(", ");
        builder.Append("Custom_Contact_I94_Inspected = ");
        builder.Append(Custom_Contact_I94_Inspected.ToString());
        builder.Append(", ");
        // For nullable DateOnly, ToString on an empty value gives "", so a missing date prints as
        // "Name = " with nothing after it. A present date uses the current culture's short date
        // pattern, so the same record prints differently under different cultures.
        builder.Append("Custom_Contact_Parole_Valid_From_Date = ");
        builder.Append(Custom_Contact_Parole_Valid_From_Date.ToString());
        builder.Append(", ");
        builder.Append("Custom_Contact_Parole_Valid_To_Date = ");
        builder.Append(Custom_Contact_Parole_Valid_To_Date.ToString());
        builder.Append(", ");
        // The full arrival date prints here, and its split long parts print later; both appear
        // even when they disagree.
        builder.Append("Custom_Contact_Arrival_Date = ");
        builder.Append(Custom_Contact_Arrival_Date.ToString());
        builder.Append(", ");
        builder.Append("Custom_Contact_Ead_Valid_From_Date = ");
        builder.Append(Custom_Contact_Ead_Valid_From_Date.ToString());
        builder.Append(", ");
        builder.Append("Custom_Contact_Ead_Valid_To_Date = ");
        builder.Append(Custom_Contact_Ead_Valid_To_Date.ToString());
        builder.Append(", ");
        builder.Append("Custom_Contact_Biomtric_Scan_Date = ");
        builder.Append(Custom_Contact_Biomtric_Scan_Date.ToString());
        builder.Append(", ");
        builder.Append("Custom_Contact_Fingerprint_Date = ");
        builder.Append(Custom_Contact_Fingerprint_Date.ToString());
        builder.Append(", ");
        builder.Append("Custom_Contact_Gc_Valid_From_Date = ");
        builder.Append(Custom_Contact_Gc_Valid_From_Date.ToString());
        builder.Append(", ");
        builder.Append("Custom_Contact_Gc_Valid_To_Date = ");
        builder.Append(Custom_Contact_Gc_Valid_To_Date.ToString());
        builder.Append(", ");
        // Passport dates print in the order they are declared, expiry before issue.
        builder.Append("Custom_Contact_Passport_Expiry_Date = ");
        builder.Append(Custom_Contact_Passport_Expiry_Date.ToString());
        builder.Append(", ");
        builder.Append("Custom_Contact_Passport_Issue_Date = ");
        builder.Append(Custom_Contact_Passport_Issue_Date.ToString());
        builder.Append(", ");
        builder.Append("Custom_Contact_Fnle_Visa_Expirationy_Date = ");
        builder.Append(Custom_Contact_Fnle_Visa_Expirationy_Date.ToString());
        builder.Append(", ");
        builder.Append("Custom_Contact_Fnle_Visa_Issue_Date = ");
        builder.Append(Custom_Contact_Fnle_Visa_Issue_Date.ToString());
        builder.Append(", ");
        builder.Append("Custom_Contact_I94_Renewal_Date = ");
        builder.Append(Custom_Contact_I94_Renewal_Date.ToString());
        builder.Append(", ");
        builder.Append("Custom_Contact_I94_Valid_From_Date = ");
        builder.Append(Custom_Contact_I94_Valid_From_Date.ToString());
        builder.Append(", ");
        builder.Append("Custom_Contact_Imonthig_Stat_Expir = ");
        builder.Append(Custom_Contact_Imonthig_Stat_Expir.ToString());
        builder.Append(", ");
        // Nullable long parts print as plain digits, or as empty text when absent. For example, a
        // day of 5 prints "Custom_Contact_Arrival_Date_Day = 5".
        builder.Append("Custom_Contact_Arrival_Date_Day = ");
        builder.Append(Custom_Contact_Arrival_Date_Day.ToString());
        builder.Append(", ");
        builder.Append("Custom_Contact_Arrival_Date_Month = ");
        builder.Append(Custom_Contact_Arrival_Date_Month.ToString());
        builder.Append(", ");
        builder.Append("Custom_Contact_Arrival_Date_Year = ");
        builder.Append(Custom_Contact_Arrival_Date_Year.ToString());
        builder.Append(", ");
        // The birth date parts print as three separate pairs; nothing assembles them into one
        // date.
        builder.Append("Custom_Contact_Dateofbirth_Day = ");
        builder.Append(Custom_Contact_Dateofbirth_Day.ToString());
        builder.Append(", ");
        builder.Append("Custom_Contact_Dateofbirth_Month = ");
        builder.Append(Custom_Contact_Dateofbirth_Month.ToString());
        builder.Append(", ");
        builder.Append("Custom_Contact_Dateofbirth_Year = ");
        builder.Append(Custom_Contact_Dateofbirth_Year.ToString());
        builder.Append(", ");
        builder.Append("Custom_Contact_Hired_Date_Day = ");
        builder.Append(Custom_Contact_Hired_Date_Day.ToString());
        builder.Append(", ");
        builder.Append("Custom_Contact_Hired_Date_Month = ");
        builder.Append(Custom_Contact_Hired_Date_Month.ToString());
        builder.Append(", ");
        builder.Append("Custom_Contact_Hired_Date_Year = ");
        builder.Append(Custom_Contact_Hired_Date_Year.ToString());
        builder.Append(", ");
        builder.Append("Custom_Contact_Fnle_Control = ");
        // Printed the same way as the day parts, even though Parser reads it without the
        // DefaultIsNull(0) step.
        builder.Append(Custom_Contact_Fnle_Control.ToString());
        builder.Append(", ");
        builder.Append("Custom_Contact_I94_Renewal_Day = ");
        builder.Append(Custom_Contact_I94_Renewal_Day.ToString());
        builder.Append(", ");
        builder.Append("Custom_Contact_I94_Renewal_Month = ");
        builder.Append(Custom_Contact_I94_Renewal_Month.ToString());
        builder.Append(", ");
        builder.Append("Custom_Contact_I94_Renewal_Year = ");
        builder.Append(Custom_Contact_I94_Renewal_Year.ToString());
        builder.Append(", ");
        builder.Append("Custom_Contact_I94_Valid_From_Day = ");
        builder.Append(Custom_Contact_I94_Valid_From_Day.ToString());
        builder.Append(", ");
        builder.Append("Custom_Contact_I94_Valid_From_Month = ");
        builder.Append(Custom_Contact_I94_Valid_From_Month.ToString());
        builder.Append(", ");
        builder.Append("Custom_Contact_I94_Valid_From_Year = ");
        builder.Append(Custom_Contact_I94_Valid_From_Year.ToString());
        builder.Append(", ");
        // Like Custom_Contact_Fnle_Control, this value is printed exactly as TryParseLong stored
        // it.
        builder.Append("Custom_Contact_Id_Claim_Extended = ");
        builder.Append(Custom_Contact_Id_Claim_Extended.ToString());
        builder.Append(", ");
        builder.Append("Custom_Contact_Imonthig_Stat_Expir_Day = ");
        builder.Append(Custom_Contact_Imonthig_Stat_Expir_Day.ToString());
        builder.Append(", ");
        builder.Append("Custom_Contact_Imonthig_Stat_Expir_Month = ");
        builder.Append(Custom_Contact_Imonthig_Stat_Expir_Month.ToString());
        builder.Append(", ");
        builder.Append("Custom_Contact_Imonthig_Stat_Expir_Year = ");
        builder.Append(Custom_Contact_Imonthig_Stat_Expir_Year.ToString());
        builder.Append(", ");
        // From here on every value is a string passed to StringBuilder.Append(string), which adds
        // nothing for null, so a null value and an empty value print the same.
        builder.Append("Custom_Contact_Alien_Number = ");
        builder.Append(Custom_Contact_Alien_Number);
        builder.Append(", ");
        builder.Append("Custom_Contact_Apd_Imonthig_Stat = ");
        builder.Append(Custom_Contact_Apd_Imonthig_Stat);
        builder.Append(", ");
        builder.Append("Custom_Contact_Apd_Rcpt_Number = ");
        builder.Append(Custom_Contact_Apd_Rcpt_Number);
        builder.Append(", ");
        builder.Append("Custom_Contact_Co_Applicant_Travel = ");
        builder.Append(Custom_Contact_Co_Applicant_Travel);
        builder.Append(", ");
        builder.Append("Custom_Contact_Couns_City_Name = ");
        builder.Append(Custom_Contact_Couns_City_Name);
        builder.Append(", ");
        builder.Append("Custom_Contact_Couns_Stat_Country_Name = ");
        builder.Append(Custom_Contact_Couns_Stat_Country_Name);
        builder.Append(", ");
        builder.Append("Custom_Contact_Country_Of_Birth = ");
        builder.Append(Custom_Contact_Country_Of_Birth);
        builder.Append(", ");
        builder.Append("Custom_Contact_Ead_Id = ");
        builder.Append(Custom_Contact_Ead_Id);
        builder.Append(", ");
        builder.Append("Custom_Contact_Experience = ");
        builder.Append(Custom_Contact_Experience);
        builder.Append(", ");
        // Date-named strings print their stored text unchanged, with no culture formatting, unlike
        // the DateOnly? values above.
        builder.Append("Custom_Contact_Fbi_Cleared_Date = ");
        builder.Append(Custom_Contact_Fbi_Cleared_Date);
        builder.Append(", ");
        builder.Append("Custom_Contact_Affidavit_Sign_Date = ");
        builder.Append(Custom_Contact_Affidavit_Sign_Date);
        builder.Append(", ");
        builder.Append("Custom_Contact_Arc_No = ");
        builder.Append(Custom_Contact_Arc_No);
        builder.Append(", ");
        builder.Append("Custom_Contact_Arrival_Passport_Number = ");
        builder.Append(Custom_Contact_Arrival_Passport_Number);
        builder.Append(", ");
        builder.Append("Custom_Contact_Arrive_Carrier = ");
        builder.Append(Custom_Contact_Arrive_Carrier);
        builder.Append(", ");
        builder.Append("Custom_Contact_Arrive_Method = ");
        builder.Append(Custom_Contact_Arrive_Method);
        builder.Append(", ");
        builder.Append("Custom_Contact_Auth_Stay_Exp_Date = ");
        builder.Append(Custom_Contact_Auth_Stay_Exp_Date);
        builder.Append(", ");
        builder.Append("Custom_Contact_Birth_Cer_No = ");
        builder.Append(Custom_Contact_Birth_Cer_No);
        builder.Append(", ");
        builder.Append("Custom_Contact_Country_Issue = ");
        builder.Append(Custom_Contact_Country_Issue);
        builder.Append(", ");
        builder.Append("Custom_Contact_Country_Of_Nationality = ");
        builder.Append(Custom_Contact_Country_Of_Nationality);
        builder.Append(", ");
        builder.Append("Custom_Contact_Currnt_Job_Imonthid_Supvsor_Title = ");
        builder.Append(Custom_Contact_Currnt_Job_Imonthid_Supvsor_Title);
        builder.Append(", ");
        builder.Append("Custom_Contact_Currnt_Job_Supvised_Empls_Titles = ");
        builder.Append(Custom_Contact_Currnt_Job_Supvised_Empls_Titles);
        builder.Append(", ");
        // The hiring-range fields print in the pattern they are declared in: full text first, then
        // Day, Month and Year, each as raw text.
        builder.Append("Custom_Contact_Date_Of_Hiring_From = ");
        builder.Append(Custom_Contact_Date_Of_Hiring_From);
        builder.Append(", ");
        builder.Append("Custom_Contact_Date_Of_Hiring_From_Day = ");
        builder.Append(Custom_Contact_Date_Of_Hiring_From_Day);
        builder.Append(", ");
        builder.Append("Custom_Contact_Date_Of_Hiring_From_Month = ");
        builder.Append(Custom_Contact_Date_Of_Hiring_From_Month);
        builder.Append(", ");
        builder.Append("Custom_Contact_Date_Of_Hiring_From_Year = ");
        builder.Append(Custom_Contact_Date_Of_Hiring_From_Year);
        builder.Append(", ");
        builder.Append("Custom_Contact_Date_Of_Hiring_To = ");
        builder.Append(Custom_Contact_Date_Of_Hiring_To);
        builder.Append(", ");
        builder.Append("Custom_Contact_Date_Of_Hiring_To_Day = ");
        builder.Append(Custom_Contact_Date_Of_Hiring_To_Day);
        builder.Append(", ");
        builder.Append("Custom_Contact_Date_Of_Hiring_To_Month = ");
        builder.Append(Custom_Contact_Date_Of_Hiring_To_Month);
        builder.Append(", ");
        builder.Append("Custom_Contact_Date_Of_Hiring_To_Year = ");
        builder.Append(Custom_Contact_Date_Of_Hiring_To_Year);
        builder.Append(", ");
        builder.Append("Custom_Contact_Denied_Visa_Type = ");
        builder.Append(Custom_Contact_Denied_Visa_Type);
        builder.Append(", ");
        builder.Append("Custom_Contact_Departure_Carrier = ");
        builder.Append(Custom_Contact_Departure_Carrier);
        builder.Append(", ");
        builder.Append("Custom_Contact_Dept_Prc_Number = ");
        builder.Append(Custom_Contact_Dept_Prc_Number);
        builder.Append(", ");
        builder.Append("Custom_Contact_Ead_Imonthig_Stat = ");
        builder.Append(Custom_Contact_Ead_Imonthig_Stat);
        builder.Append(", ");
        builder.Append("Custom_Contact_Ead_Number = ");
        builder.Append(Custom_Contact_Ead_Number);
        builder.Append(", ");
        // Printed as stored text, not as True or False, because the property is a string.
        builder.Append("Custom_Contact_Ever_Lost_Passport = ");
        builder.Append(Custom_Contact_Ever_Lost_Passport);
        builder.Append(", ");
        builder.Append("Custom_Contact_Filed_Date = ");
        builder.Append(Custom_Contact_Filed_Date);
        builder.Append(", ");
        builder.Append("Custom_Contact_Fileument = ");
        builder.Append(Custom_Contact_Fileument);
        builder.Append(", ");
        builder.Append("Custom_Contact_Filing_Location = ");
        builder.Append(Custom_Contact_Filing_Location);
        builder.Append(", ");
        // Printed after Filing_Location. The bool Custom_Contact_Is_Firm_Issue_Date with a similar
        // label was printed near the start, so both appear in one output.
        builder.Append("Custom_Contact_Firm_Issue_Date = ");
        builder.Append(Custom_Contact_Firm_Issue_Date);
        builder.Append(", ");
        builder.Append("Custom_Contact_First_H1B_Date = ");
        builder.Append(Custom_Contact_First_H1B_Date);
        builder.Append(", ");
        builder.Append("Custom_Contact_First_H1B_Date_Expiry = ");
        builder.Append(Custom_Contact_First_H1B_Date_Expiry);
        builder.Append(", ");
        builder.Append("Custom_Contact_Fngr_Prnt_Id_Num = ");
        builder.Append(Custom_Contact_Fngr_Prnt_Id_Num);
        builder.Append(", ");
        builder.Append("Custom_Contact_Former_Nationality_Country = ");
        builder.Append(Custom_Contact_Former_Nationality_Country);
        builder.Append(", ");
        builder.Append("Custom_Contact_Gc_Imonthig_Stat = ");
        builder.Append(Custom_Contact_Gc_Imonthig_Stat);
        builder.Append(", ");
        builder.Append("Custom_Contact_Hired_Date = ");
        builder.Append(Custom_Contact_Hired_Date);
        builder.Append(", ");
        // Wage text prints exactly as stored, including any symbols or separators.
        builder.Append("Custom_Contact_Hourly_Wage = ");
        builder.Append(Custom_Contact_Hourly_Wage);
        builder.Append(", ");
        builder.Append("Custom_Contact_I20_Updated_By = ");
        builder.Append(Custom_Contact_I20_Updated_By);
        builder.Append(", ");
        builder.Append("Custom_Contact_I20_Updated_Ts = ");
        builder.Append(Custom_Contact_I20_Updated_Ts);
        builder.Append(", ");
        builder.Append("Custom_Contact_I20_Valid_From_Date = ");
        builder.Append(Custom_Contact_I20_Valid_From_Date);
        builder.Append(", ");
        builder.Append("Custom_Contact_I20_Valid_To_Date = ");
        builder.Append(Custom_Contact_I20_Valid_To_Date);
        builder.Append(", ");
        builder.Append("Custom_Contact_I212_App_Filling_Status = ");
        builder.Append(Custom_Contact_I212_App_Filling_Status);
        builder.Append(", ");
        builder.Append("Custom_Contact_I212_Form_Submission = ");
        builder.Append(Custom_Contact_I212_Form_Submission);
        builder.Append(", ");
        builder.Append("Custom_Contact_I797_Appr_Rcpt_Date = ");
        builder.Append(Custom_Contact_I797_Appr_Rcpt_Date);
        builder.Append(", ");
        builder.Append("Custom_Contact_I797_Appr_Rcpt_Number = ");
        builder.Append(Custom_Contact_I797_Appr_Rcpt_Number);
        builder.Append(", ");
        builder.Append("Custom_Contact_I797_Approved_Date = ");
        builder.Append(Custom_Contact_I797_Approved_Date);
        builder.Append(", ");
        builder.Append("Custom_Contact_I797_Cmonthnts = ");
        builder.Append(Custom_Contact_I797_Cmonthnts);
        builder.Append(", ");
        builder.Append("Custom_Contact_I797_Rcvd_At_Govt_Date = ");
        builder.Append(Custom_Contact_I797_Rcvd_At_Govt_Date);
        builder.Append(", ");
        builder.Append("Custom_Contact_I797_Sent_To_Govt_Date = ");
        builder.Append(Custom_Contact_I797_Sent_To_Govt_Date);
        builder.Append(", ");
        builder.Append("Custom_Contact_I797_Status = ");
        builder.Append(Custom_Contact_I797_Status);
        builder.Append(", ");
        builder.Append("Custom_Contact_I797_Valid_From_Date = ");
        builder.Append(Custom_Contact_I797_Valid_From_Date);
        builder.Append(", ");
        builder.Append("Custom_Contact_I797_Valid_Till_Date = ");
        builder.Append(Custom_Contact_I797_Valid_Till_Date);
        builder.Append(", ");
        builder.Append("Custom_Contact_I821_App_Filling_Status = ");
        builder.Append(Custom_Contact_I821_App_Filling_Status);
        builder.Append(", ");
        builder.Append("Custom_Contact_I94_Arrival_Place = ");
        builder.Append(Custom_Contact_I94_Arrival_Place);
        builder.Append(", ");
        builder.Append("Custom_Contact_I94_Departure_Place = ");
        builder.Append(Custom_Contact_I94_Departure_Place);
        builder.Append(", ");
        builder.Append("Custom_Contact_I94_Fname = ");
        builder.Append(Custom_Contact_I94_Fname);
        builder.Append(", ");
        // Free-text comments are appended as stored. A comma or " = " inside them looks like extra
        // fields, so this output suits reading, not splitting back into values.
        builder.Append("Custom_Contact_I94_Info_Comonthents = ");
        builder.Append(Custom_Contact_I94_Info_Comonthents);
        builder.Append(", ");
        builder.Append("Custom_Contact_I94_Lname = ");
        builder.Append(Custom_Contact_I94_Lname);
        builder.Append(", ");
        builder.Append("Custom_Contact_I94_Mname = ");
        builder.Append(Custom_Contact_I94_Mname);
        builder.Append(", ");
        builder.Append("Custom_Contact_I94_State_Arrival = ");
        builder.Append(Custom_Contact_I94_State_Arrival);
        builder.Append(", ");
        builder.Append("Custom_Contact_I94_Visa_Number = ");
        builder.Append(Custom_Contact_I94_Visa_Number);
        builder.Append(", ");
        builder.Append("Custom_Contact_Ident_Marks = ");
        builder.Append(Custom_Contact_Ident_Marks);
        builder.Append(", ");
        builder.Append("Custom_Contact_Ini_L_H_Cmonthnts = ");
        builder.Append(Custom_Contact_Ini_L_H_Cmonthnts);
        builder.Append(", ");
        builder.Append("Custom_Contact_Ini_L_H_Status_Visa_Type = ");
        builder.Append(Custom_Contact_Ini_L_H_Status_Visa_Type);
        builder.Append(", ");
        builder.Append("Custom_Contact_Ins_File_Comonthents = ");
        builder.Append(Custom_Contact_Ins_File_Comonthents);
        builder.Append(", ");
        // Same eight-field shape as the earlier hiring range.
        builder.Append("Custom_Contact_Lca_Date_Of_Hiring_From = ");
        builder.Append(Custom_Contact_Lca_Date_Of_Hiring_From);
        builder.Append(", ");
        builder.Append("Custom_Contact_Lca_Date_Of_Hiring_From_Day = ");
        builder.Append(Custom_Contact_Lca_Date_Of_Hiring_From_Day);
        builder.Append(", ");
        builder.Append("Custom_Contact_Lca_Date_Of_Hiring_From_Month = ");
        builder.Append(Custom_Contact_Lca_Date_Of_Hiring_From_Month);
        builder.Append(", ");
        builder.Append("Custom_Contact_Lca_Date_Of_Hiring_From_Year = ");
        builder.Append(Custom_Contact_Lca_Date_Of_Hiring_From_Year);
        builder.Append(", ");
        builder.Append("Custom_Contact_Lca_Date_Of_Hiring_To = ");
        builder.Append(Custom_Contact_Lca_Date_Of_Hiring_To);
        builder.Append(", ");
        builder.Append("Custom_Contact_Lca_Date_Of_Hiring_To_Day = ");
        builder.Append(Custom_Contact_Lca_Date_Of_Hiring_To_Day);
        builder.Append(", ");
        builder.Append("Custom_Contact_Lca_Date_Of_Hiring_To_Month = ");
        builder.Append(Custom_Contact_Lca_Date_Of_Hiring_To_Month);
        builder.Append(", ");
        builder.Append("Custom_Contact_Lca_Date_Of_Hiring_To_Year = ");
        builder.Append(Custom_Contact_Lca_Date_Of_Hiring_To_Year);
        builder.Append(", ");
        builder.Append("Custom_Contact_Most_Frequently_Used_Lang = ");
        builder.Append(Custom_Contact_Most_Frequently_Used_Lang);
        builder.Append(", ");
        builder.Append("Custom_Contact_Nationality = ");
        builder.Append(Custom_Contact_Nationality);
        builder.Append(", ");
        builder.Append("Custom_Contact_Native_Lang_Name = ");
        builder.Append(Custom_Contact_Native_Lang_Name);
        builder.Append(", ");
        // The single I94 name prints apart from the I94 first, last and middle names written
        // above.
        builder.Append("Custom_Contact_Name_On_I94_Rec = ");
        builder.Append(Custom_Contact_Name_On_I94_Rec);
        builder.Append(", ");
        builder.Append("Custom_Contact_Nvc_Num = ");
        builder.Append(Custom_Contact_Nvc_Num);
        builder.Append(", ");
        builder.Append("Custom_Contact_Other_Vaid_Type = ");
        builder.Append(Custom_Contact_Other_Vaid_Type);
        builder.Append(", ");
        builder.Append("Custom_Contact_Passport_Fname = ");
        builder.Append(Custom_Contact_Passport_Fname);
        builder.Append(", ");
        builder.Append("Custom_Contact_Passport_Lname = ");
        builder.Append(Custom_Contact_Passport_Lname);
        builder.Append(", ");
        builder.Append("Custom_Contact_Passport_Miname = ");
        builder.Append(Custom_Contact_Passport_Miname);
        builder.Append(", ");
        // The passport number prints after the passport name parts, matching declaration order.
        builder.Append("Custom_Contact_Passport_Number = ");
        builder.Append(Custom_Contact_Passport_Number);
        builder.Append(", ");
        builder.Append("Custom_Contact_Passpt_Issuing_Country = ");
        builder.Append(Custom_Contact_Passpt_Issuing_Country);
        builder.Append(", ");
        builder.Append("Custom_Contact_Provide_Receipt = ");
        builder.Append(Custom_Contact_Provide_Receipt);
        builder.Append(", ");
        builder.Append("Custom_Contact_Psp_Info_Comonthents = ");
        builder.Append(Custom_Contact_Psp_Info_Comonthents);
        builder.Append(", ");
        builder.Append("Custom_Contact_Re_Entry_Exp_Date = ");
        builder.Append(Custom_Contact_Re_Entry_Exp_Date);
        builder.Append(", ");
        builder.Append("Custom_Contact_Resi_Since_Date = ");
        builder.Append(Custom_Contact_Resi_Since_Date);
        builder.Append(", ");
        builder.Append("Custom_Contact_Specify_Other_Number = ");
        builder.Append(Custom_Contact_Specify_Other_Number);
        builder.Append(", ");
        builder.Append("Custom_Contact_State_Of_Birth = ");
        builder.Append(Custom_Contact_State_Of_Birth);
        builder.Append(", ");
        // Termination date text, followed by its three part strings.
        builder.Append("Custom_Contact_Terminated_Date = ");
        builder.Append(Custom_Contact_Terminated_Date);
        builder.Append(", ");
        builder.Append("Custom_Contact_Terminated_Date_Day = ");
        builder.Append(Custom_Contact_Terminated_Date_Day);
        builder.Append(", ");
        builder.Append("Custom_Contact_Terminated_Date_Month = ");
        builder.Append(Custom_Contact_Terminated_Date_Month);
        builder.Append(", ");
        builder.Append("Custom_Contact_Terminated_Date_Year = ");
        builder.Append(Custom_Contact_Terminated_Date_Year);
        builder.Append(", ");
        builder.Append("Custom_Contact_Timezone = ");
        builder.Append(Custom_Contact_Timezone);
        builder.Append(", ");
        builder.Append("Custom_Contact_Track_Tax = ");
        builder.Append(Custom_Contact_Track_Tax);
        builder.Append(", ");
        builder.Append("Custom_Contact_Type_Visa = ");
        builder.Append(Custom_Contact_Type_Visa);
        builder.Append(", ");
        builder.Append("Custom_Contact_Uscis_Rpt_No_I212 = ");
        builder.Append(Custom_Contact_Uscis_Rpt_No_I212);
        builder.Append(", ");
        builder.Append("Custom_Contact_Uscis_Rpt_No_I821 = ");
        builder.Append(Custom_Contact_Uscis_Rpt_No_I821);
        builder.Append(", ");
        builder.Append("Custom_Contact_Visa_Fname = ");
        builder.Append(Custom_Contact_Visa_Fname);
        builder.Append(", ");
        builder.Append("Custom_Contact_Visa_Info_Comonthents = ");
        builder.Append(Custom_Contact_Visa_Info_Comonthents);
        builder.Append(", ");
        builder.Append("Custom_Contact_Visa_Lbl_No = ");
        builder.Append(Custom_Contact_Visa_Lbl_No);
        builder.Append(", ");
        builder.Append("Custom_Contact_Visa_Lname = ");
        builder.Append(Custom_Contact_Visa_Lname);
        builder.Append(", ");
        builder.Append("Custom_Contact_Visa_Miname = ");
        builder.Append(Custom_Contact_Visa_Miname);
        builder.Append(", ");
        // Visa number text, printed separately from the I94 visa number above.
        builder.Append("Custom_Contact_Visa_Number = ");
        builder.Append(Custom_Contact_Visa_Number);
        builder.Append(", ");
        builder.Append("Custom_Contact_Visa_Reject_Ind = ");
        builder.Append(Custom_Contact_Visa_Reject_Ind);
        builder.Append(", ");
        builder.Append("Custom_Contact_Visa_Reject_Reason = ");
        builder.Append(Custom_Contact_Visa_Reject_Reason);
        builder.Append(", ");
        builder.Append("Custom_Contact_Visa_Request_Check = ");
        builder.Append(Custom_Contact_Visa_Request_Check);
        builder.Append(", ");
        builder.Append("Custom_Contact_Visa_Stamped = ");
        builder.Append(Custom_Contact_Visa_Stamped);
        builder.Append(", ");
        builder.Append("Custom_Contact_Weekly_Wage = ");
        builder.Append(Custom_Contact_Weekly_Wage);
        builder.Append(", ");
        builder.Append("Custom_Contact_Fnle_Languages = ");
        builder.Append(Custom_Contact_Fnle_Languages);
        builder.Append(", ");
        builder.Append("Custom_Contact_Fnle_Place_Of_Issue = ");
        builder.Append(Custom_Contact_Fnle_Place_Of_Issue);
        builder.Append(", ");
        builder.Append("Custom_Contact_Fnle_Visa = ");
        builder.Append(Custom_Contact_Fnle_Visa);
        builder.Append(", ");
        builder.Append("Custom_Contact_Fnle_Visa_Type = ");
        builder.Append(Custom_Contact_Fnle_Visa_Type);
        builder.Append(", ");
        builder.Append("Custom_Contact_I_94_Number = ");
        builder.Append(Custom_Contact_I_94_Number);
        builder.Append(", ");
        builder.Append("Custom_Contact_Imonthg_Type = ");
        builder.Append(Custom_Contact_Imonthg_Type);
        builder.Append(", ");
        builder.Append("Custom_Contact_Imonthig_Stat = ");
        builder.Append(Custom_Contact_Imonthig_Stat);
        builder.Append(", ");
        builder.Append("Custom_Contact_Imonthig_Stat_Others = ");
        builder.Append(Custom_Contact_Imonthig_Stat_Others);
        builder.Append(", ");
        builder.Append("Custom_Contact_Number_Of_Dependnt = ");
        builder.Append(Custom_Contact_Number_Of_Dependnt);
        builder.Append(", ");
        builder.Append("Custom_Contact_Passpt_Issu_Place = ");
        builder.Append(Custom_Contact_Passpt_Issu_Place);
        builder.Append(", ");
        builder.Append("Custom_Contact_Passpt_Issue_Country = ");
        builder.Append(Custom_Contact_Passpt_Issue_Country);
        builder.Append(", ");
        builder.Append("Custom_Contact_Passpt_Issue_State = ");
        builder.Append(Custom_Contact_Passpt_Issue_State);
        builder.Append(", ");
        builder.Append("Custom_Contact_Petition_Expiration = ");
        builder.Append(Custom_Contact_Petition_Expiration);
        builder.Append(", ");
        builder.Append("Custom_Contact_Place_Of_Birth = ");
        builder.Append(Custom_Contact_Place_Of_Birth);
        builder.Append(", ");
        builder.Append("Custom_Contact_Prev_H1B_Recpt_Number = ");
        builder.Append(Custom_Contact_Prev_H1B_Recpt_Number);
        builder.Append(", ");
        builder.Append("Custom_Contact_Prev_H1B_Stamp = ");
        builder.Append(Custom_Contact_Prev_H1B_Stamp);
        builder.Append(", ");
        builder.Append("Custom_Contact_Qualification = ");
        builder.Append(Custom_Contact_Qualification);
        builder.Append(", ");
        // The final pair has no ", " after it. A property added after this one needs a ", "
        // appended before its label, following the pattern above.
        builder.Append("Custom_Contact_Visa_Key = ");
        builder.Append(Custom_Contact_Visa_Key);
        // Always true, because at least Contact_Id has been written; ToString relies on this to
        // put the space before the closing brace.
        return true;
    }
}
