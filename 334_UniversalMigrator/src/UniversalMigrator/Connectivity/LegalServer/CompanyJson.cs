/*
 * Holds one company record as text, flag, date and array properties on top of UuidBase<long>, and
 * declares its own debugger display, text form, hashing, equality and copy constructor in place of
 * the ones a record would otherwise get. Each of these members first defers to the base record and
 * then walks the same nineteen properties in the same declaration order. A new property has to be
 * added to PrintMembers, GetHashCode, Equals and the copy constructor together, or that behavior
 * will leave it out.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LegalServer;

public record CompanyJson : UuidBase<long>
{
    public bool Active { get; init; }
    public string Name { get; init; }
    public string Abbreviation { get; init; }
    public string Description { get; init; }
    /// <summary>
    /// Null means no array was set at all, which is distinct from a present but empty array.
    /// </summary>
    public ImmutableArray<LookupValueJson>? Types { get; init; }
    public string Street { get; init; }
    public string Street_2 { get; init; }
    public string City { get; init; }
    public string State { get; init; }
    public string Zip { get; init; }
    public string Phone { get; init; }
    public string Fax { get; init; }
    public string Referral_Contact_Phone { get; init; }
    public string Referral_Contact_Email { get; init; }
    public string Website { get; init; }
    public bool Is_Master { get; init; }
    public string External_Unique_Id { get; init; }
    /// <summary>
    /// Stored the same way as Types, as a nullable immutable array whose elements are typed
    /// IdReferenceJson&lt;long, CompanyJson&gt;.
    /// </summary>
    public ImmutableArray<IdReferenceJson<long, CompanyJson>>? Parent_Organization { get; init; }
    public DateOnly? Date_Org_Entered { get; init; }

    #region Printability
    /// <summary>
    /// Adds Name to the data of the builder the base returns, so the base's display data comes
    /// first.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);

    /// <summary>
    /// Wraps PrintMembers as "CompanyJson { ... }"; PrintMembers here returns true in every case,
    /// so the space before the closing brace is always added.
    /// </summary>
    public override string ToString()
    {
        StringBuilder builder = new();
        builder.Append("CompanyJson { ");
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// A ", " separator goes in only when the base wrote something, which keeps the base's members
    /// ahead of these. StringBuilder.Append with a null string appends nothing, so a null text
    /// field shows as "Name = " followed directly by the next separator.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if(base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append("Active = ");
        builder.Append(Active.ToString());
        builder.Append(", Name = ");
        builder.Append(Name);
        builder.Append(", Abbreviation = ");
        builder.Append(Abbreviation);
        builder.Append(", Description = ");
        builder.Append(Description);
        builder.Append(", Types = ");
        // Nullable<T>.ToString gives empty text when no value is present, so an unset Types prints
        // nothing after its label; Parent_Organization and Date_Org_Entered behave the same way.
        builder.Append(Types.ToString());
        builder.Append(", Street = ");
        builder.Append(Street);
        builder.Append(", Street_2 = ");
        builder.Append(Street_2);
        builder.Append(", City = ");
        builder.Append(City);
        builder.Append(", State = ");
        builder.Append(State);
        builder.Append(", Zip = ");
        builder.Append(Zip);
        builder.Append(", Phone = ");
        builder.Append(Phone);
        builder.Append(", Fax = ");
        builder.Append(Fax);
        builder.Append(", Referral_Contact_Phone = ");
        builder.Append(Referral_Contact_Phone);
        builder.Append(", Referral_Contact_Email = ");
        builder.Append(Referral_Contact_Email);
        builder.Append(", Website = ");
        builder.Append(Website);
        builder.Append(", Is_Master = ");
        builder.Append(Is_Master.ToString());
        builder.Append(", External_Unique_Id = ");
        builder.Append(External_Unique_Id);
        builder.Append(", Parent_Organization = ");
        builder.Append(Parent_Organization.ToString());
        builder.Append(", Date_Org_Entered = ");
        builder.Append(Date_Org_Entered.ToString());
        return true;
    }
    #endregion

    #region Equality
    /// <summary>
    /// Folds each property into the base hash as h = h * -1521134295 + fieldHash, in declaration
    /// order, and in the default unchecked context overflow wraps instead of throwing. Null strings
    /// hash to 0 through EqualityComparer&lt;string&gt;.Default. Worked example: starting from a
    /// base hash of 1 with Active false (bool hash 0), the first step gives 1 * -1521134295 + 0 =
    /// -1521134295.
    /// </summary>
    public override int GetHashCode()
    {
        var hashCode = base.GetHashCode();
        hashCode = hashCode * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Active);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Name);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Abbreviation);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Description);
        // ImmutableArray hashes by its wrapped array instance, so two arrays holding equal
        // elements generally give different hashes here.
        hashCode = hashCode * -1521134295 + EqualityComparer<ImmutableArray<LookupValueJson>?>.Default.GetHashCode(Types);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Street);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Street_2);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(City);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(State);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Zip);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Phone);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Fax);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Referral_Contact_Phone);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Referral_Contact_Email);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Website);
        hashCode = hashCode * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Is_Master);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(External_Unique_Id);
        hashCode = hashCode * -1521134295 + EqualityComparer<ImmutableArray<IdReferenceJson<long, CompanyJson>>?>.Default.GetHashCode(Parent_Organization);
        hashCode = hashCode * -1521134295 + EqualityComparer<DateOnly?>.Default.GetHashCode(Date_Org_Entered);
        return hashCode;
    }

    /// <summary>
    /// Because &amp;&amp; binds tighter than ||, this reads as same reference OR (base equality AND
    /// all nineteen properties equal). Properties of other are read only after base.Equals(other)
    /// returns true, so null handling rests with the base. Strings compare ordinally, and Types and
    /// Parent_Organization compare by wrapped array instance rather than element by element, which
    /// matches GetHashCode.
    /// </summary>
    public virtual bool Equals(CompanyJson other) => ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<bool>.Default.Equals(Active, other.Active) && EqualityComparer<string>.Default.Equals(Name, other.Name) && EqualityComparer<string>.Default.Equals(Abbreviation, other.Abbreviation) && EqualityComparer<string>.Default.Equals(Description, other.Description) && EqualityComparer<ImmutableArray<LookupValueJson>?>.Default.Equals(Types, other.Types) && EqualityComparer<string>.Default.Equals(Street, other.Street) && EqualityComparer<string>.Default.Equals(Street_2, other.Street_2) && EqualityComparer<string>.Default.Equals(City, other.City) && EqualityComparer<string>.Default.Equals(State, other.State) && EqualityComparer<string>.Default.Equals(Zip, other.Zip) && EqualityComparer<string>.Default.Equals(Phone, other.Phone) && EqualityComparer<string>.Default.Equals(Fax, other.Fax) && EqualityComparer<string>.Default.Equals(Referral_Contact_Phone, other.Referral_Contact_Phone) && EqualityComparer<string>.Default.Equals(Referral_Contact_Email, other.Referral_Contact_Email) && EqualityComparer<string>.Default.Equals(Website, other.Website) && EqualityComparer<bool>.Default.Equals(Is_Master, other.Is_Master) && EqualityComparer<string>.Default.Equals(External_Unique_Id, other.External_Unique_Id) && EqualityComparer<ImmutableArray<IdReferenceJson<long, CompanyJson>>?>.Default.Equals(Parent_Organization, other.Parent_Organization) && EqualityComparer<DateOnly?>.Default.Equals(Date_Org_Entered, other.Date_Org_Entered);
    #endregion

    #region Cloning
    /// <summary>
    /// Copy constructor used by with expressions; every property is assigned straight across, so
    /// the immutable arrays and strings are shared with the original rather than duplicated.
    /// </summary>
    protected CompanyJson(CompanyJson original) : base(original)
    {
        Active = original.Active;
        Name = original.Name;
        Abbreviation = original.Abbreviation;
        Description = original.Description;
        Types = original.Types;
        Street = original.Street;
        Street_2 = original.Street_2;
        City = original.City;
        State = original.State;
        Zip = original.Zip;
        Phone = original.Phone;
        Fax = original.Fax;
        Referral_Contact_Phone = original.Referral_Contact_Phone;
        Referral_Contact_Email = original.Referral_Contact_Email;
        Website = original.Website;
        Is_Master = original.Is_Master;
        External_Unique_Id = original.External_Unique_Id;
        Parent_Organization = original.Parent_Organization;
        Date_Org_Entered = original.Date_Org_Entered;
    }

    /// <summary>
    /// Declaring any constructor removes the implicit parameterless one, so it is restated here to
    /// keep object initializers such as new CompanyJson { Name = ... } working.
    /// </summary>
    public CompanyJson()
    {
    }
    #endregion
}
