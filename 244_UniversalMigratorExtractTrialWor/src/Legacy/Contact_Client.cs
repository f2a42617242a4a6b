/*
 * Maps rows from a legacy data reader into immutable Contact_Client records that carry
 * identifiers, party flags, address and phone fields, email, notes and several custom fields.
 * ListAsync pairs the query text from GetCommandText with the static Parser and hands both to
 * LegacyParser.ListAsync, which produces the sequence of records. Parser fills every required
 * property from a DataReaderParserContext, and the three date fields may end up null. The
 * remaining members give the record value semantics over its own properties plus those of
 * LegacyRecord<long>. Equality, hashing, printing and the copy constructor each list the same
 * properties, so a property added to the record has to be added to all four.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TrialWorks.Legacy;

internal partial record Contact_Client : LegacyRecord<long>
{
    /// <summary>
    /// Required init-only properties: every construction path must set each one. Parser does this
    /// through its object initializer, and the copy constructor does it by copying from an existing
    /// instance.
    /// </summary>
    public required long ContactId { get; init; }

    public required long MatterId { get; init; }

    /// <summary>
    /// IsPlaintiff and IsDefendant are parsed independently of each other, so nothing in this
    /// record prevents both, or neither, from being true.
    /// </summary>
    public required bool IsPlaintiff { get; init; }

    public required bool IsDefendant { get; init; }

    /// <summary>
    /// String properties hold whatever TryParseString returns. The printing, hashing and equality
    /// code below all tolerate a null value, so a null here does not make ToString, Equals or
    /// GetHashCode throw.
    /// </summary>
    public required string Address_Lines { get; init; }

    public required string Address_City { get; init; }

    public required string Address_Region { get; init; }

    public required string Address_PostalCode { get; init; }

    public required string Address_Country { get; init; }
    public required string Phone_Office { get; init; }

    public required string Phone_Office_Extension { get; init; }

    public required string Phone_Cell { get; init; }

    public required string Phone_Pager { get; init; }

    public required string Phone_Other { get; init; }

    public required string Phone_Fax { get; init; }

    public required string Phone_Home { get; init; }

    public required string Email { get; init; }

    public required string Notes { get; init; }
    public required string Injuries { get; init; }
    public required string Custom_SSN { get; init; }
    /// <summary>
    /// The three dates are DateTime?, so a record can carry no date at all. When printed, a missing
    /// date shows nothing after its equals sign, and two missing dates compare as equal.
    /// </summary>
    public required DateTime? Custom_DateOfAccident { get; init; }
    public required DateTime? Custom_DOB { get; init; }
    public required DateTime? Custom_SOL { get; init; }
    public required string Custom_Gender { get; init; }
    public required string Custom_Marital { get; init; }

    /// <summary>
    /// Passes the builder straight to the base and adds nothing, so the debugger display shows only
    /// what LegacyRecord&lt;long&gt; contributes and none of this record's own properties.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);

    /// <summary>
    /// Builds one record from the context's current row. Id is not declared in this record but is
    /// set in the same initializer, so every required member is satisfied in one place. Each
    /// numeric argument selects the value read for its property; changing one reads a different
    /// value into that property. Each date passes through OldIsNull with default(DateTime?), a null
    /// DateTime?, before it is stored in its nullable property.
    /// </summary>
    private static Contact_Client Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong(20611),
        ContactId = Context.TryParseLong(20682),
        MatterId = Context.TryParseLong(20655),
        IsPlaintiff = Context.TryParseBool(20601),
        IsDefendant = Context.TryParseBool(20602),
        Address_Lines = Context.TryParseString(20671),
        Address_City = Context.TryParseString(20672),
        Address_Region = Context.TryParseString(20673),
        Address_PostalCode = Context.TryParseString(20674),
        Address_Country = Context.TryParseString(20675),
        Phone_Office = Context.TryParseString(20676),
        Phone_Office_Extension = Context.TryParseString(20677),
        Phone_Cell = Context.TryParseString(20758),
        Phone_Pager = Context.TryParseString(20759),
        Phone_Other = Context.TryParseString(20760),
        Phone_Fax = Context.TryParseString(20678),
        Phone_Home = Context.TryParseString(20761),
        Email = Context.TryParseString(20679),
        Notes = Context.TryParseString(20680),
        Injuries = Context.TryParseString(20762),
        Custom_SSN = Context.TryParseString(20681),
        Custom_DateOfAccident = Context.TryParseDateTime(20810).OldIsNull(default(DateTime?)),
        Custom_DOB = Context.TryParseDateTime(20683).OldIsNull(default(DateTime?)),
        Custom_SOL = Context.TryParseDateTime(20812).OldIsNull(default(DateTime?)),
        Custom_Gender = Context.TryParseString(20813),
        Custom_Marital = Context.TryParseString(20814),
    };

    /// <summary>
    /// Gets the query text, then passes the connection string, connection type, Parser delegate,
    /// query and cancellation token to LegacyParser.ListAsync. Its async sequence is returned
    /// directly, without awaiting or buffering in this method.
    /// </summary>
    public static IAsyncEnumerable<Contact_Client> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var Query = GetCommandText();
        return LegacyParser.ListAsync<Contact_Client>(ConnectionString, ConnectionType, Parser, Query, Token);
    }

    /// <summary>
    /// Produces the shape "Contact_Client { &lt;base members&gt;, ContactId = 5, ...,
    /// Custom_Marital = x }". Because PrintMembers always returns true, a space is always written
    /// before the closing brace.
    /// </summary>
    public override string ToString()
    {
        StringBuilder builder = new();
        builder.Append(@"Contact_Client");
        builder.Append(@" { ");
        if (PrintMembers(builder))
            builder.Append(@" ");
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // The separator is written only when the base printed something, so this record's list
        // never begins with a stray comma.
        if (base.PrintMembers(builder))
        {
            builder.Append(@", ");
        }
        builder.Append(@"ContactId");
        builder.Append(@" = ");
        // Value-type properties are converted with ToString, while string properties are appended
        // directly. A null string appends nothing, which leaves "Name = " followed immediately by
        // the next separator.
        builder.Append(ContactId.ToString());
        builder.Append(@", ");
        builder.Append(@"MatterId");
        builder.Append(@" = ");
        builder.Append(MatterId.ToString());
        builder.Append(@", ");
        builder.Append(@"IsPlaintiff");
        builder.Append(@" = ");
        builder.Append(IsPlaintiff.ToString());
        builder.Append(@", ");
        builder.Append(@"IsDefendant");
        builder.Append(@" = ");
        builder.Append(IsDefendant.ToString());
        builder.Append(@", ");
        builder.Append(@"Address_Lines");
        builder.Append(@" = ");
        builder.Append(Address_Lines);
        builder.Append(@", ");
        builder.Append(@"Address_City");
        builder.Append(@" = ");
        builder.Append(Address_City);
        builder.Append(@", ");
        builder.Append(@"Address_Region");
        builder.Append(@" = ");
        builder.Append(Address_Region);
        builder.Append(@", ");
        builder.Append(@"Address_PostalCode");
        builder.Append(@" = ");
        builder.Append(Address_PostalCode);
        builder.Append(@", ");
        builder.Append(@"Address_Country");
        builder.Append(@" = ");
        builder.Append(Address_Country);
        builder.Append(@", ");
        builder.Append(@"Phone_Office");
        builder.Append(@" = ");
        builder.Append(Phone_Office);
        builder.Append(@", ");
        builder.Append(@"Phone_Office_Extension");
        builder.Append(@" = ");
        builder.Append(Phone_Office_Extension);
        builder.Append(@", ");
        builder.Append(@"Phone_Cell");
        builder.Append(@" = ");
        builder.Append(Phone_Cell);
        builder.Append(@", ");
        builder.Append(@"Phone_Pager");
        builder.Append(@" = ");
        builder.Append(Phone_Pager);
        builder.Append(@", ");
        builder.Append(@"Phone_Other");
        builder.Append(@" = ");
        builder.Append(Phone_Other);
        builder.Append(@", ");
        builder.Append(@"Phone_Fax");
        builder.Append(@" = ");
        builder.Append(Phone_Fax);
        builder.Append(@", ");
        builder.Append(@"Phone_Home");
        builder.Append(@" = ");
        builder.Append(Phone_Home);
        builder.Append(@", ");
        builder.Append(@"Email");
        builder.Append(@" = ");
        builder.Append(Email);
        builder.Append(@", ");
        builder.Append(@"Notes");
        builder.Append(@" = ");
        builder.Append(Notes);
        builder.Append(@", ");
        builder.Append(@"Injuries");
        builder.Append(@" = ");
        builder.Append(Injuries);
        builder.Append(@", ");
        builder.Append(@"Custom_SSN");
        builder.Append(@" = ");
        builder.Append(Custom_SSN);
        builder.Append(@", ");
        builder.Append(@"Custom_DateOfAccident");
        builder.Append(@" = ");
        // Calling ToString on a nullable with no value gives an empty string, so a missing date
        // prints as "Custom_DateOfAccident = ".
        builder.Append(Custom_DateOfAccident.ToString());
        builder.Append(@", ");
        builder.Append(@"Custom_DOB");
        builder.Append(@" = ");
        builder.Append(Custom_DOB.ToString());
        builder.Append(@", ");
        builder.Append(@"Custom_SOL");
        builder.Append(@" = ");
        builder.Append(Custom_SOL.ToString());
        builder.Append(@", ");
        builder.Append(@"Custom_Gender");
        builder.Append(@" = ");
        builder.Append(Custom_Gender);
        builder.Append(@", ");
        builder.Append(@"Custom_Marital");
        builder.Append(@" = ");
        builder.Append(Custom_Marital);
        // Always reports that members were written. ToString depends on this for its trailing
        // space, and a derived record would depend on it to insert its own separator.
        return true;
    }

    /// <summary>
    /// Starts from the base hash and folds in each property in declaration order, multiplying the
    /// running value by -1521134295 and adding the property's hash. Every property that Equals
    /// compares is folded in here, so equal records hash alike. The default comparer hashes a null
    /// string or a missing date as 0.
    /// </summary>
    public override int GetHashCode()
    {
        int hashCode = base.GetHashCode();
        // Worked trace with a base hash of 0 and ContactId 5: 0 * -1521134295 + 5 = 5. With
        // MatterId 7 next, 5 * -1521134295 + 7 = -7605671468, which wraps in the default unchecked
        // context to 984263124.
        hashCode = hashCode * -1521134295 + EqualityComparer<long>.Default.GetHashCode(ContactId);
        hashCode = hashCode * -1521134295 + EqualityComparer<long>.Default.GetHashCode(MatterId);
        hashCode = hashCode * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsPlaintiff);
        hashCode = hashCode * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsDefendant);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Address_Lines);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Address_City);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Address_Region);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Address_PostalCode);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Address_Country);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Phone_Office);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Phone_Office_Extension);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Phone_Cell);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Phone_Pager);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Phone_Other);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Phone_Fax);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Phone_Home);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Email);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Notes);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Injuries);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Custom_SSN);
        hashCode = hashCode * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(Custom_DateOfAccident);
        hashCode = hashCode * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(Custom_DOB);
        hashCode = hashCode * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(Custom_SOL);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Custom_Gender);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Custom_Marital);
        return hashCode;
    }

    /// <summary>
    /// Compares this record with another Contact_Client, covering the inherited state through
    /// base.Equals and then each property of this record in turn.
    /// </summary>
    public virtual bool Equals(Contact_Client? other)
    {
        // ReferenceEquals returns true at once for the same instance. Otherwise the property
        // checks dereference other, so they only run after base.Equals(other) has returned true,
        // and && stops at the first property that differs. Strings compare ordinally and
        // case-sensitively, so "Main St" and "main st" make two records unequal. Two null values
        // in the same property count as equal.
        return (ReferenceEquals(this, other)
            || (base.Equals(other)
            && EqualityComparer<long>.Default.Equals(ContactId, other.ContactId)
            && EqualityComparer<long>.Default.Equals(MatterId, other.MatterId)
            && EqualityComparer<bool>.Default.Equals(IsPlaintiff, other.IsPlaintiff)
            && EqualityComparer<bool>.Default.Equals(IsDefendant, other.IsDefendant)
            && EqualityComparer<string>.Default.Equals(Address_Lines, other.Address_Lines)
            && EqualityComparer<string>.Default.Equals(Address_City, other.Address_City)
            && EqualityComparer<string>.Default.Equals(Address_Region, other.Address_Region)
            && EqualityComparer<string>.Default.Equals(Address_PostalCode, other.Address_PostalCode)
            && EqualityComparer<string>.Default.Equals(Address_Country, other.Address_Country)
            && EqualityComparer<string>.Default.Equals(Phone_Office, other.Phone_Office)
            && EqualityComparer<string>.Default.Equals(Phone_Office_Extension, other.Phone_Office_Extension)
            && EqualityComparer<string>.Default.Equals(Phone_Cell, other.Phone_Cell)
            && EqualityComparer<string>.Default.Equals(Phone_Pager, other.Phone_Pager)
            && EqualityComparer<string>.Default.Equals(Phone_Other, other.Phone_Other)
            && EqualityComparer<string>.Default.Equals(Phone_Fax, other.Phone_Fax)
            && EqualityComparer<string>.Default.Equals(Phone_Home, other.Phone_Home)
            && EqualityComparer<string>.Default.Equals(Email, other.Email)
            && EqualityComparer<string>.Default.Equals(Notes, other.Notes)
            && EqualityComparer<string>.Default.Equals(Injuries, other.Injuries)
            && EqualityComparer<string>.Default.Equals(Custom_SSN, other.Custom_SSN)
            && EqualityComparer<DateTime?>.Default.Equals(Custom_DateOfAccident, other.Custom_DateOfAccident)
            && EqualityComparer<DateTime?>.Default.Equals(Custom_DOB, other.Custom_DOB)
            && EqualityComparer<DateTime?>.Default.Equals(Custom_SOL, other.Custom_SOL)
            && EqualityComparer<string>.Default.Equals(Custom_Gender, other.Custom_Gender)
            && EqualityComparer<string>.Default.Equals(Custom_Marital, other.Custom_Marital)));
    }

    /// <summary>
    /// SetsRequiredMembers lets this constructor count as setting every required member, so a
    /// with-expression can copy the record without an object initializer. The base constructor
    /// copies the inherited state first, and then each property is assigned from original. String
    /// instances are shared between the copy and original rather than duplicated.
    /// </summary>
    [SetsRequiredMembers]
    protected Contact_Client(Contact_Client original)
        : base(original)
    {
        ContactId = original.ContactId;
        MatterId = original.MatterId;
        IsPlaintiff = original.IsPlaintiff;
        IsDefendant = original.IsDefendant;
        Address_Lines = original.Address_Lines;
        Address_City = original.Address_City;
        Address_Region = original.Address_Region;
        Address_PostalCode = original.Address_PostalCode;
        Address_Country = original.Address_Country;
        Phone_Office = original.Phone_Office;
        Phone_Office_Extension = original.Phone_Office_Extension;
        Phone_Cell = original.Phone_Cell;
        Phone_Pager = original.Phone_Pager;
        Phone_Other = original.Phone_Other;
        Phone_Fax = original.Phone_Fax;
        Phone_Home = original.Phone_Home;
        Email = original.Email;
        Notes = original.Notes;
        Injuries = original.Injuries;
        Custom_SSN = original.Custom_SSN;
        Custom_DateOfAccident = original.Custom_DateOfAccident;
        Custom_DOB = original.Custom_DOB;
        Custom_SOL = original.Custom_SOL;
        Custom_Gender = original.Custom_Gender;
        Custom_Marital = original.Custom_Marital;
    }
}
