/*
 * Reads every row of the INTAKE_LOG table into immutable Matter_Intake records. Each record
 * carries the intake's details, the contact typed on that row (name, address, phones, email, birth
 * date and SSN), and links to two contacts and a matter. ListAsync hands a fixed SELECT and the
 * static Parser delegate to LegacyParser.ListAsync, and Parser builds each record by looking up
 * columns by their SQL aliases. Because of that lookup, the aliases in the query and the names in
 * Parser must always match. The remaining members are record plumbing written out by hand:
 * ToString, PrintMembers, Equals, GetHashCode and the copy constructor each cover all 24
 * properties after the base record's own members.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.TrialWorks.Legacy;
/// <summary>
/// The record is keyed by a long Id that Parser fills from IL_RECORD_ID. EqualityContract returns
/// this exact type, so record equality that compares contracts treats a Matter_Intake as different
/// from any other record type with the same values.
/// </summary>
internal record Matter_Intake : LegacyRecord<long>
{
    /// <inheritdoc/>
    protected override Type EqualityContract => typeof(Matter_Intake);
    /// <summary>
    /// Every property is required and init-only, so an object initializer such as the one in Parser
    /// must set all of them. The copy constructor below meets this rule through
    /// SetsRequiredMembers.
    /// </summary>
    public required string? Intake_PracticeAreaId { get;init; }
    public required string? OfficeId { get;init; }
    /// <summary>
    /// Intake_Status, Intake_Subject, Intake_Description and Intake_Notes come from IL_STATUS,
    /// IL_TITLE, IL_SUMMARY and IL_NOTES. The property names differ from the column names, so trace
    /// a value back to the table by its alias in Parser.
    /// </summary>
    public required string? Intake_Status { get;init; }
    public required string? Intake_Subject { get;init; }
    public required string? Intake_Description { get;init; }
    public required string? Intake_Notes { get;init; }
    /// <summary>
    /// This is filled from LINKED_CONTACT_ID and passed through ZeroIsNull&lt;long&gt;.
    /// PRIMARY_CONTACT_ID and MATTER_ID get the same treatment, so the three link ids share one
    /// mapping rule and should be changed together.
    /// </summary>
    public required long? Contact_ContactId_Contacts { get;init; }
    /// <summary>
    /// The name, address, phone and email properties are read straight from the intake row's own
    /// columns, FIRST_NAME through EMAIL_ADDRESS. They are separate from whatever
    /// Contact_ContactId_Contacts refers to.
    /// </summary>
    public required string? Contact_FirstName { get;init; }
    public required string? Contact_MiddleName { get;init; }
    public required string? Contact_LastName { get;init; }
    /// <summary>
    /// Only ADDRESS1 is selected, so this property holds a single address line.
    /// </summary>
    public required string? Contact_Address_Lines { get;init; }
    public required string? Contact_Address_City { get;init; }
    public required string? Contact_Address_Region { get;init; }
    public required string? Contact_Address_PostalCode { get;init; }
    public required string? Contact_Phone_Primary { get;init; }
    public required string? Contact_Phone_Home { get;init; }
    public required string? Contact_Phone_Car { get;init; }
    public required string? Contact_Email_Primary { get;init; }
    /// <summary>
    /// This is read from DATE_OF_BIRTH through OldIsNull with a null default, which is why it is
    /// DateTime? while Created_At is not.
    /// </summary>
    public required DateTime? Contact_Custom_DOB { get;init; }
    /// <summary>
    /// This holds SOCIAL_SECURITY_NO as read, and ToString prints it like every other property.
    /// </summary>
    public required string? Contact_Custom_SSN { get;init; }
    /// <summary>
    /// This comes from PRIMARY_CONTACT_ID, a second contact link separate from
    /// Contact_ContactId_Contacts, which comes from LINKED_CONTACT_ID.
    /// </summary>
    public required long? InjuredParty_ContactId_Contacts { get;init; }
    /// <summary>
    /// This comes from MATTER_ID; nothing here checks that the id exists anywhere else.
    /// </summary>
    public required long? MatterId_CaseTable { get;init; }
    /// <summary>
    /// This is the only non-nullable property. Parser fills it through Context.DateCreated rather
    /// than TryParseDateTime, so it always holds a DateTime value.
    /// </summary>
    public required DateTime Created_At { get;init; }
    /// <summary>
    /// This comes from IL_OPEN_BY, and the login id string is kept as read without being resolved
    /// to anything here.
    /// </summary>
    public required string? CreatedBy_UserLoginId { get;init; }
    /// <summary>
    /// Appends Intake_Subject after whatever the base builder has already added, so the debugger
    /// display ends with the intake's title.
    /// </summary>
    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data
            .Add(Intake_Subject);
    /// <summary>
    /// Maps one row to one record by column alias. Id comes from IL_RECORD_ID through TryParseLong
    /// alone, while the three link ids also go through ZeroIsNull. Renaming a column requires the
    /// same change here and in fbListSql.
    /// </summary>
    private static Matter_Intake Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.TryParseLong("IL_RECORD_ID"),
            Intake_PracticeAreaId = Context.TryParseString("IL_PRACTICE_AREA", true),
            OfficeId = Context.TryParseString("IL_OFFICE", true),
            Intake_Status = Context.TryParseString("IL_STATUS", true),
            Intake_Subject = Context.TryParseString("IL_TITLE", true),
            Intake_Description = Context.TryParseString("IL_SUMMARY", true),
            Intake_Notes = Context.TryParseString("IL_NOTES", true),
            Contact_ContactId_Contacts = Context.TryParseLong("LINKED_CONTACT_ID").ZeroIsNull<long>(),
            Contact_FirstName = Context.TryParseString("FIRST_NAME", true),
            Contact_MiddleName = Context.TryParseString("MIDDLE_NAME", true),
            Contact_LastName = Context.TryParseString("LAST_NAME", true),
            Contact_Address_Lines = Context.TryParseString("ADDRESS1", true),
            Contact_Address_City = Context.TryParseString("CITY", true),
            Contact_Address_Region = Context.TryParseString("STATE", true),
            Contact_Address_PostalCode = Context.TryParseString("ZIP", true),
            Contact_Phone_Primary = Context.TryParseString("PRIMARY_PHONE", true),
            Contact_Phone_Home = Context.TryParseString("HOME_PHONE", true),
            Contact_Phone_Car = Context.TryParseString("CAR_PHONE", true),
            Contact_Email_Primary = Context.TryParseString("EMAIL_ADDRESS", true),
            Contact_Custom_DOB = Context.TryParseDateTime("DATE_OF_BIRTH").OldIsNull(default(DateTime?)),
            Contact_Custom_SSN = Context.TryParseString("SOCIAL_SECURITY_NO", true),
            InjuredParty_ContactId_Contacts = Context.TryParseLong("PRIMARY_CONTACT_ID").ZeroIsNull<long>(),
            MatterId_CaseTable = Context.TryParseLong("MATTER_ID").ZeroIsNull<long>(),
            Created_At = Context.DateCreated("DATE_CREATED"),
            CreatedBy_UserLoginId = Context.TryParseString("IL_OPEN_BY", true)
        };
    /// <summary>
    /// Builds the query and returns the async sequence from LegacyParser.ListAsync.
    /// ConnectionString, ConnectionType and Token are passed through unchanged.
    /// </summary>
    public static IAsyncEnumerable<Matter_Intake> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Each fragment ends in a space or separator so the pieces join into valid SQL. For
        // example, the last column line ends with a space, so it meets "FROM " as "IL_OPEN_BY
        // FROM"; without that space the two tokens would run together. There is no WHERE or ORDER
        // BY, so every INTAKE_LOG row comes back in whatever order the database returns.
        const string fbListSql = ""
            + "SELECT "
            + " IL_RECORD_ID          as IL_RECORD_ID , "
            + " IL_PRACTICE_AREA      as IL_PRACTICE_AREA , "
            + " IL_OFFICE             as IL_OFFICE , "
            + " IL_STATUS             as IL_STATUS , "
            + " IL_TITLE              as IL_TITLE , "
            + " IL_SUMMARY            as IL_SUMMARY , "
            + " IL_NOTES              as IL_NOTES , "
            + " LINKED_CONTACT_ID     as LINKED_CONTACT_ID , "
            + " FIRST_NAME            as FIRST_NAME , "
            + " MIDDLE_NAME           as MIDDLE_NAME , "
            + " LAST_NAME             as LAST_NAME , "
            + " ADDRESS1              as ADDRESS1 , "
            + " CITY                  as CITY , "
            + " STATE                 as STATE , "
            + " ZIP                   as ZIP , "
            + " PRIMARY_PHONE         as PRIMARY_PHONE , "
            + " HOME_PHONE            as HOME_PHONE , "
            + " CAR_PHONE             as CAR_PHONE , "
            + " EMAIL_ADDRESS         as EMAIL_ADDRESS , "
            + " DATE_OF_BIRTH         as DATE_OF_BIRTH , "
            + " SOCIAL_SECURITY_NO    as SOCIAL_SECURITY_NO , "
            + " PRIMARY_CONTACT_ID    as PRIMARY_CONTACT_ID , "
            + " MATTER_ID             as MATTER_ID , "
            + " DATE_CREATED          as DATE_CREATED , "
            + " IL_OPEN_BY            as IL_OPEN_BY "
            + ""
            + "FROM "
            + " INTAKE_LOG"
            ;
        // Parser is private but is passed as a delegate, so LegacyParser can call it. The sequence
        // is returned to the caller as is, without being read or buffered here.
        return LegacyParser.ListAsync<Matter_Intake>(ConnectionString, ConnectionType, Parser, fbListSql, Token);
    }
    /// <inheritdoc/>
    public override string ToString()
    {
        // The output follows the usual record layout: the type name, " { ", the members, then "
        // }".
        StringBuilder builder = new();
        builder.Append("Matter_Intake");
        builder.Append(" { ");
        // PrintMembers here always returns true, so the space before "}" is always added, giving
        // output that ends like "CreatedBy_UserLoginId = u1 }".
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }
    /// <inheritdoc/>
    protected override bool PrintMembers(StringBuilder builder)
    {
        // Base members are written first. The ", " separator is added only when the base reports
        // it wrote something, so the output never starts with a stray comma.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        // Strings are appended as object?, and StringBuilder appends nothing for a null object. A
        // null therefore prints as "Intake_PracticeAreaId = , OfficeId = ..." rather than as a
        // literal word.
        builder.Append("Intake_PracticeAreaId = ");
        builder.Append((object?)this.Intake_PracticeAreaId);
        builder.Append(", ");
        builder.Append("OfficeId = ");
        builder.Append((object?)this.OfficeId);
        builder.Append(", ");
        builder.Append("Intake_Status = ");
        builder.Append((object?)this.Intake_Status);
        builder.Append(", ");
        builder.Append("Intake_Subject = ");
        builder.Append((object?)this.Intake_Subject);
        builder.Append(", ");
        builder.Append("Intake_Description = ");
        builder.Append((object?)this.Intake_Description);
        builder.Append(", ");
        builder.Append("Intake_Notes = ");
        builder.Append((object?)this.Intake_Notes);
        builder.Append(", ");
        builder.Append("Contact_ContactId_Contacts = ");
        // Nullable<long>.ToString returns an empty string for null. A missing link prints as
        // "Contact_ContactId_Contacts = ," and a value of 42 prints as "Contact_ContactId_Contacts
        // = 42,".
        builder.Append(this.Contact_ContactId_Contacts.ToString());
        builder.Append(", ");
        builder.Append("Contact_FirstName = ");
        builder.Append((object?)this.Contact_FirstName);
        builder.Append(", ");
        builder.Append("Contact_MiddleName = ");
        builder.Append((object?)this.Contact_MiddleName);
        builder.Append(", ");
        builder.Append("Contact_LastName = ");
        builder.Append((object?)this.Contact_LastName);
        builder.Append(", ");
        builder.Append("Contact_Address_Lines = ");
        builder.Append((object?)this.Contact_Address_Lines);
        builder.Append(", ");
        builder.Append("Contact_Address_City = ");
        builder.Append((object?)this.Contact_Address_City);
        builder.Append(", ");
        builder.Append("Contact_Address_Region = ");
        builder.Append((object?)this.Contact_Address_Region);
        builder.Append(", ");
        builder.Append("Contact_Address_PostalCode = ");
        builder.Append((object?)this.Contact_Address_PostalCode);
        builder.Append(", ");
        builder.Append("Contact_Phone_Primary = ");
        builder.Append((object?)this.Contact_Phone_Primary);
        builder.Append(", ");
        builder.Append("Contact_Phone_Home = ");
        builder.Append((object?)this.Contact_Phone_Home);
        builder.Append(", ");
        builder.Append("Contact_Phone_Car = ");
        builder.Append((object?)this.Contact_Phone_Car);
        builder.Append(", ");
        builder.Append("Contact_Email_Primary = ");
        builder.Append((object?)this.Contact_Email_Primary);
        builder.Append(", ");
        builder.Append("Contact_Custom_DOB = ");
        // DateTime?.ToString is empty for null and otherwise uses the current culture's format, so
        // this text differs between machines with different cultures.
        builder.Append(this.Contact_Custom_DOB.ToString());
        builder.Append(", ");
        builder.Append("Contact_Custom_SSN = ");
        builder.Append((object?)this.Contact_Custom_SSN);
        builder.Append(", ");
        builder.Append("InjuredParty_ContactId_Contacts = ");
        builder.Append(this.InjuredParty_ContactId_Contacts.ToString());
        builder.Append(", ");
        builder.Append("MatterId_CaseTable = ");
        builder.Append(this.MatterId_CaseTable.ToString());
        builder.Append(", ");
        builder.Append("Created_At = ");
        // Created_At cannot be null, so this line always prints a culture-formatted date and time.
        builder.Append(this.Created_At.ToString());
        builder.Append(", ");
        builder.Append("CreatedBy_UserLoginId = ");
        builder.Append((object?)this.CreatedBy_UserLoginId);
        // Returns true because members were written. That result tells ToString, and any derived
        // PrintMembers, to add its separator.
        return true;
    }
    /// <inheritdoc/>
    public override int GetHashCode()
        => (((((((((((((((((((((((((((((((((((((((((((((((base.GetHashCode() * -1521134295) + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Intake_PracticeAreaId)) * -1521134295) + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(OfficeId)) * -1521134295) + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Intake_Status)) * -1521134295) + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Intake_Subject)) * -1521134295) + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Intake_Description)) * -1521134295) + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Intake_Notes)) * -1521134295) + global::System.Collections.Generic.EqualityComparer<long?>.Default.GetHashCode(Contact_ContactId_Contacts)) * -1521134295) + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Contact_FirstName)) * -1521134295) + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Contact_MiddleName)) * -1521134295) + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Contact_LastName)) * -1521134295) + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Contact_Address_Lines)) * -1521134295) + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Contact_Address_City)) * -1521134295) + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Contact_Address_Region)) * -1521134295) + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Contact_Address_PostalCode)) * -1521134295) + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Contact_Phone_Primary)) * -1521134295) + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Contact_Phone_Home)) * -1521134295) + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Contact_Phone_Car)) * -1521134295) + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Contact_Email_Primary)) * -1521134295) + global::System.Collections.Generic.EqualityComparer<DateTime?>.Default.GetHashCode(Contact_Custom_DOB)) * -1521134295) + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Contact_Custom_SSN)) * -1521134295) + global::System.Collections.Generic.EqualityComparer<long?>.Default.GetHashCode(InjuredParty_ContactId_Contacts)) * -1521134295) + global::System.Collections.Generic.EqualityComparer<long?>.Default.GetHashCode(MatterId_CaseTable)) * -1521134295) + global::System.Collections.Generic.EqualityComparer<DateTime>.Default.GetHashCode(Created_At)) * -1521134295) + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(CreatedBy_UserLoginId);
    /// <inheritdoc/>
    public virtual bool Equals(Matter_Intake? other)
        => (object)this == other || (base.Equals(other) && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Intake_PracticeAreaId, other!.Intake_PracticeAreaId) && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(OfficeId, other.OfficeId) && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Intake_Status, other.Intake_Status) && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Intake_Subject, other.Intake_Subject) && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Intake_Description, other.Intake_Description) && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Intake_Notes, other.Intake_Notes) && global::System.Collections.Generic.EqualityComparer<long?>.Default.Equals(Contact_ContactId_Contacts, other.Contact_ContactId_Contacts) && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Contact_FirstName, other.Contact_FirstName) && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Contact_MiddleName, other.Contact_MiddleName) && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Contact_LastName, other.Contact_LastName) && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Contact_Address_Lines, other.Contact_Address_Lines) && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Contact_Address_City, other.Contact_Address_City) && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Contact_Address_Region, other.Contact_Address_Region) && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Contact_Address_PostalCode, other.Contact_Address_PostalCode) && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Contact_Phone_Primary, other.Contact_Phone_Primary) && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Contact_Phone_Home, other.Contact_Phone_Home) && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Contact_Phone_Car, other.Contact_Phone_Car) && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Contact_Email_Primary, other.Contact_Email_Primary) && global::System.Collections.Generic.EqualityComparer<DateTime?>.Default.Equals(Contact_Custom_DOB, other.Contact_Custom_DOB) && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Contact_Custom_SSN, other.Contact_Custom_SSN) && global::System.Collections.Generic.EqualityComparer<long?>.Default.Equals(InjuredParty_ContactId_Contacts, other.InjuredParty_ContactId_Contacts) && global::System.Collections.Generic.EqualityComparer<long?>.Default.Equals(MatterId_CaseTable, other.MatterId_CaseTable) && global::System.Collections.Generic.EqualityComparer<DateTime>.Default.Equals(Created_At, other.Created_At) && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(CreatedBy_UserLoginId, other.CreatedBy_UserLoginId));
    /// <summary>
    /// This copy constructor backs with-expressions. SetsRequiredMembers tells the compiler every
    /// required member is set, so no object initializer is needed. It runs base(original) and then
    /// copies all 24 properties. A property added to the record must also be added here, or
    /// with-copies will leave it at its default.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected Matter_Intake(Matter_Intake original) : base(original)
    {
        Intake_PracticeAreaId = original.Intake_PracticeAreaId;
        OfficeId = original.OfficeId;
        Intake_Status = original.Intake_Status;
        Intake_Subject = original.Intake_Subject;
        Intake_Description = original.Intake_Description;
        Intake_Notes = original.Intake_Notes;
        Contact_ContactId_Contacts = original.Contact_ContactId_Contacts;
        Contact_FirstName = original.Contact_FirstName;
        Contact_MiddleName = original.Contact_MiddleName;
        Contact_LastName = original.Contact_LastName;
        Contact_Address_Lines = original.Contact_Address_Lines;
        Contact_Address_City = original.Contact_Address_City;
        Contact_Address_Region = original.Contact_Address_Region;
        Contact_Address_PostalCode = original.Contact_Address_PostalCode;
        Contact_Phone_Primary = original.Contact_Phone_Primary;
        Contact_Phone_Home = original.Contact_Phone_Home;
        Contact_Phone_Car = original.Contact_Phone_Car;
        Contact_Email_Primary = original.Contact_Email_Primary;
        Contact_Custom_DOB = original.Contact_Custom_DOB;
        Contact_Custom_SSN = original.Contact_Custom_SSN;
        InjuredParty_ContactId_Contacts = original.InjuredParty_ContactId_Contacts;
        MatterId_CaseTable = original.MatterId_CaseTable;
        Created_At = original.Created_At;
        CreatedBy_UserLoginId = original.CreatedBy_UserLoginId;
    }
    /// <inheritdoc/>
    public Matter_Intake()
    {
    }
}
