/*
 * Stores the validation rules for eleven contact fields, each as an ImmutableList of
 * ValidationRuleJson. The parameterless constructor starts every list at the empty instance, and
 * init setters replace whole lists. The protected copy constructor, used by with expressions,
 * carries the same list references over. GetHashCode and Equals start from the base record's
 * result and then take in the eleven lists in declaration order. A new field therefore has to be
 * added to the fields, both constructors, a property and both of those methods together.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.FirmCentral.Contacts.Details;

#pragma warning disable CS9113, CA1034, CA1054, CA1056, CA1062, CA1819, CA2227, CS0109, S1104
/// <summary>
/// Holds the validation rules for each contact field. Each list may hold several rules, and an
/// empty list means that field has no rules.
/// </summary>
public record ValidationJson : JsonBase, IEquatable<ValidationJson>
{
    // instance
    // private readonly fields
    private readonly ImmutableList<ValidationRuleJson> website;
    private readonly ImmutableList<ValidationRuleJson> firstName;
    private readonly ImmutableList<ValidationRuleJson> lastName;
    private readonly ImmutableList<ValidationRuleJson> partnerName;
    private readonly ImmutableList<ValidationRuleJson> referredBy;
    private readonly ImmutableList<ValidationRuleJson> middleName;
    private readonly ImmutableList<ValidationRuleJson> businessName;
    private readonly ImmutableList<ValidationRuleJson> doingBusinessAs;
    private readonly ImmutableList<ValidationRuleJson> primaryContactId;
    private readonly ImmutableList<ValidationRuleJson> emailAddress;
    private readonly ImmutableList<ValidationRuleJson> phoneNumber;
    
    // constructors
    protected ValidationJson(ValidationJson original) : base(original)
    {
        // The lists are shared with the original, not cloned. That is sound only because
        // ImmutableList cannot change after it is built.
        website = original.website;
        // The copy constructor chains only to the base, not to the parameterless constructor. Any
        // field left out of this block would come back null in a with copy, not as an empty list.
        firstName = original.firstName;
        lastName = original.lastName;
        partnerName = original.partnerName;
        referredBy = original.referredBy;
        middleName = original.middleName;
        businessName = original.businessName;
        doingBusinessAs = original.doingBusinessAs;
        primaryContactId = original.primaryContactId;
        emailAddress = original.emailAddress;
        phoneNumber = original.phoneNumber;
        
    }
    
    /// <summary>
    /// Every list starts empty rather than null, so callers can enumerate a record built without
    /// initializers. An init setter can still put null in its place.
    /// </summary>
    public ValidationJson()
    {
        // ImmutableList.Create with no items returns the shared empty instance, so these starting
        // values cost no allocation.
        website = ImmutableList.Create<ValidationRuleJson>();
        // Every field starts as the same shared empty instance. Two records built without
        // initializers, and with equal base parts, therefore compare equal even though lists are
        // compared by reference.
        firstName = ImmutableList.Create<ValidationRuleJson>();
        lastName = ImmutableList.Create<ValidationRuleJson>();
        partnerName = ImmutableList.Create<ValidationRuleJson>();
        referredBy = ImmutableList.Create<ValidationRuleJson>();
        middleName = ImmutableList.Create<ValidationRuleJson>();
        businessName = ImmutableList.Create<ValidationRuleJson>();
        doingBusinessAs = ImmutableList.Create<ValidationRuleJson>();
        primaryContactId = ImmutableList.Create<ValidationRuleJson>();
        emailAddress = ImmutableList.Create<ValidationRuleJson>();
        phoneNumber = ImmutableList.Create<ValidationRuleJson>();
    }
    
    // properties
    protected override Type EqualityContract => typeof(ValidationJson);
    /// <summary>
    /// An init value replaces the empty list outright. For example, new ValidationJson { Website =
    /// rules } holds rules in Website and keeps the other ten lists empty.
    /// </summary>
    public ImmutableList<ValidationRuleJson> Website
    {
        // The getter hands out the stored instance itself. A caller that calls Add on it gets a
        // new list back and leaves this record unchanged, so rules can only be changed through a
        // with copy.
        get => website;
        init => website = value;
    }
    public ImmutableList<ValidationRuleJson> FirstName
    {
        get => firstName;
        init => firstName = value;
    }
    public ImmutableList<ValidationRuleJson> LastName
    {
        get => lastName;
        init => lastName = value;
    }
    public ImmutableList<ValidationRuleJson> PartnerName
    {
        get => partnerName;
        init => partnerName = value;
    }
    public ImmutableList<ValidationRuleJson> ReferredBy
    {
        get => referredBy;
        init => referredBy = value;
    }
    public ImmutableList<ValidationRuleJson> MiddleName
    {
        get => middleName;
        init => middleName = value;
    }
    public ImmutableList<ValidationRuleJson> BusinessName
    {
        get => businessName;
        init => businessName = value;
    }
    public ImmutableList<ValidationRuleJson> DoingBusinessAs
    {
        get => doingBusinessAs;
        init => doingBusinessAs = value;
    }
    /// <summary>
    /// Equality and the hash treat this list like the others. Replacing it with a separately built
    /// list holding the same rules makes the record unequal to its source.
    /// </summary>
    public ImmutableList<ValidationRuleJson> PrimaryContactId
    {
        get => primaryContactId;
        init => primaryContactId = value;
    }
    public ImmutableList<ValidationRuleJson> EmailAddress
    {
        get => emailAddress;
        init => emailAddress = value;
    }
    /// <summary>
    /// A null passed here is stored as is. Equals counts two null lists as equal, and the default
    /// comparer hashes null as 0, so records with null lists still hash consistently with Equals.
    /// </summary>
    public ImmutableList<ValidationRuleJson> PhoneNumber
    {
        get => phoneNumber;
        init => phoneNumber = value;
    }
    
    // methods
    public override int GetHashCode() => ((((((((((base.GetHashCode() * -1521134295 + EqualityComparer<ImmutableList<ValidationRuleJson>>.Default.GetHashCode(website)) * -1521134295 + EqualityComparer<ImmutableList<ValidationRuleJson>>.Default.GetHashCode(firstName)) * -1521134295 + EqualityComparer<ImmutableList<ValidationRuleJson>>.Default.GetHashCode(lastName)) * -1521134295 + EqualityComparer<ImmutableList<ValidationRuleJson>>.Default.GetHashCode(partnerName)) * -1521134295 + EqualityComparer<ImmutableList<ValidationRuleJson>>.Default.GetHashCode(referredBy)) * -1521134295 + EqualityComparer<ImmutableList<ValidationRuleJson>>.Default.GetHashCode(middleName)) * -1521134295 + EqualityComparer<ImmutableList<ValidationRuleJson>>.Default.GetHashCode(businessName)) * -1521134295 + EqualityComparer<ImmutableList<ValidationRuleJson>>.Default.GetHashCode(doingBusinessAs)) * -1521134295 + EqualityComparer<ImmutableList<ValidationRuleJson>>.Default.GetHashCode(primaryContactId)) * -1521134295 + EqualityComparer<ImmutableList<ValidationRuleJson>>.Default.GetHashCode(emailAddress)) * -1521134295 + EqualityComparer<ImmutableList<ValidationRuleJson>>.Default.GetHashCode(phoneNumber);
    /// <summary>
    /// ImmutableList has no value equality, so each list here is compared by reference. Two records
    /// holding separately built lists with identical rules are not equal. Copies made with "with"
    /// share the instances, so they compare equal.
    /// </summary>
    public virtual bool Equals(ValidationJson? other) => (ReferenceEquals(this, other)) || ((base.Equals((JsonBase)other)) && (EqualityComparer<ImmutableList<ValidationRuleJson>>.Default.Equals(website, other?.website)) && (EqualityComparer<ImmutableList<ValidationRuleJson>>.Default.Equals(firstName, other?.firstName)) && (EqualityComparer<ImmutableList<ValidationRuleJson>>.Default.Equals(lastName, other?.lastName)) && (EqualityComparer<ImmutableList<ValidationRuleJson>>.Default.Equals(partnerName, other?.partnerName)) && (EqualityComparer<ImmutableList<ValidationRuleJson>>.Default.Equals(referredBy, other?.referredBy)) && (EqualityComparer<ImmutableList<ValidationRuleJson>>.Default.Equals(middleName, other?.middleName)) && (EqualityComparer<ImmutableList<ValidationRuleJson>>.Default.Equals(businessName, other?.businessName)) && (EqualityComparer<ImmutableList<ValidationRuleJson>>.Default.Equals(doingBusinessAs, other?.doingBusinessAs)) && (EqualityComparer<ImmutableList<ValidationRuleJson>>.Default.Equals(primaryContactId, other?.primaryContactId)) && (EqualityComparer<ImmutableList<ValidationRuleJson>>.Default.Equals(emailAddress, other?.emailAddress)) && (EqualityComparer<ImmutableList<ValidationRuleJson>>.Default.Equals(phoneNumber, other?.phoneNumber)));
}
#pragma warning restore CS9113, CA1034, CA1054, CA1056, CA1062, CA1819, CA2227, CS0109, S1104
