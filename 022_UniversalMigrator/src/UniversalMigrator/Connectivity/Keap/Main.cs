/*
 * Defines immutable records that model JSON bodies returned by a CRM's REST API. ResponseJson is a
 * paging envelope: Count and the Next/Previous strings sit beside one nullable array per entity
 * kind, and ToImmutableArray flattens whichever arrays hold items of a requested type.
 * CompanyJson, ContactJson and CustomFieldDefinitionJson derive from JsonBase and nest other JSON
 * records, such as addresses, phone numbers, custom field values and an IdReference to a company.
 * Each record writes out its own ToString, PrintMembers, GetHashCode, Equals and copy constructor,
 * all over the same member list in the same order, so a new property has to be added to all five.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Keap;

/// <summary>
/// Paging envelope for list calls. A given response is expected to fill only the array matching the
/// endpoint, and the other arrays stay null; ToImmutableArray relies on that null to skip them.
/// </summary>
public record ResponseJson : DisplayRecord
  {
  public ResponseJson() {}

  /// <summary>
  /// Record equality compares this value first, so a ResponseJson never equals an instance of a
  /// derived record even when every member matches.
  /// </summary>
  protected override Type EqualityContract
    =>
    typeof( ResponseJson );

  /// <summary>
  /// Non-nullable, so it reads 0 when the body carries no count.
  /// </summary>
  public long Count
    {
    get;
    init;
    }

  /// <summary>
  /// Null when there is no further page; ToString then prints it as an empty value.
  /// </summary>
  public string? Next
    {
    get;
    init;
    }

  public string? Previous
    {
    get;
    init;
    }

  /*
  https://developer.infusionsoft.com/docs/rest/#!/Contact_Service/listContactsUsingGET
  */
  public ImmutableArray<ContactJson>? Contacts
    {
    get;
    init;
    }

  /*
  https://developer.infusionsoft.com/docs/rest/#!/CustomField32Service/getCustomFieldsUsingGET
  */
  public ImmutableArray<CustomFieldDefinitionJson>? Custom_Fields
    {
    get;
    init;
    }

  /*
  https://developer.infusionsoft.com/docs/rest/#!/Note_Service/listUsingGET_2
  */
  public ImmutableArray<NoteJson>? Notes
    {
    get;
    init;
    }

  /*
  https://developer.infusionsoft.com/docs/rest/#!/Opportunity_Service/listOpportunitiesUsingGET
  */
  public ImmutableArray<OpportunityJson>? Opportunities
    {
    get;
    init;
    }

  /*
  https://developer.infusionsoft.com/docs/rest/#!/Task_Service/listTasksUsingGET
  */
  public ImmutableArray<TaskEntryJson>? Tasks
    {
    get;
    init;
    }

  /*
  https://developer.infusionsoft.com/docs/rest/#!/User_Service/listUsersUsingGET
  */
  public ImmutableArray<UserJson>? Users
    {
    get;
    init;
    }

  /// <summary>
  /// Boxes each nullable array into an object slot. An array with no value boxes to null and is
  /// dropped by OfType, and a filled one is kept only if it is an IEnumerable&lt;TJson&gt;. Through
  /// covariance a base type matches several arrays. Example: Contacts holds 2 items and
  /// Custom_Fields holds 4. TJson = ContactJson yields 2, TJson = JsonBase yields 6 (contacts
  /// first, in member order), and a type found in no array yields an empty result. SelectMany then
  /// flattens the kept arrays into one.
  /// </summary>
  public ImmutableArray<TJson> ToImmutableArray<TJson>()
      =>
      new object? [ ] {
        // data
        Contacts,
        Custom_Fields,
        Notes,
        Opportunities,
        Tasks,
        Users
      }
      .OfType<System.Collections.Generic.IEnumerable<TJson>>()
      .SelectMany( x => x, (x, y) => y )
      .ToImmutableArray();

  /// <summary>
  /// Unlike the entity records, no type name is written, so the text begins directly with "{"
  /// followed by the members. PrintMembers always returns true, so a space always comes before the
  /// closing brace, e.g. "{Count = 3, Next = ... }".
  /// </summary>
  public override string ToString()
    {
    System.Text.StringBuilder builder = new System.Text.StringBuilder();
    builder.Append( "" + '{' );

    if( PrintMembers( builder ) )
      builder.Append( "" + ' ' );

    builder.Append( '}' );
    return builder.ToString();
    }

  /// <summary>
  /// Base members are written first, and ", " is added only when the base reported writing
  /// something, so no leading comma appears when it wrote nothing. Each member is written as "Name
  /// = value", and a null string or an array with no value comes out as an empty value.
  /// </summary>
  protected override bool PrintMembers( System.Text.StringBuilder builder )
    {
    if( base.PrintMembers( builder ) )
      // Following should be invariant and appear before others members of this class like "Id".
      builder.Append( ", " );

    //Add new members following this convention
    builder.Append( nameof( Count ) );
    builder.Append( " = " );
    builder.Append( Count
      .ToString() );

    builder.Append( ", " );
    builder.Append( nameof( Next ) );
    builder.Append( " = " );
    builder.Append( (object?)Next );
    builder.Append( ", " );
    builder.Append( nameof( Previous ) );
    builder.Append( " = " );
    builder.Append( (object?)Previous );
    builder.Append( ", " );
    builder.Append( nameof( Contacts ) );
    builder.Append( " = " );
    // Calling ToString on a nullable with no value gives an empty string, so a missing array
    // prints as "Contacts = ".
    builder.Append( Contacts
      .ToString() );

    builder.Append( ", " );
    builder.Append( nameof( Custom_Fields ) );
    builder.Append( " = " );
    builder.Append( Custom_Fields
      .ToString() );

    builder.Append( ", " );
    builder.Append( nameof( Notes ) );
    builder.Append( " = " );
    builder.Append( Notes
      .ToString() );

    builder.Append( ", " );
    builder.Append( nameof( Opportunities ) );
    builder.Append( " = " );
    builder.Append( Opportunities
      .ToString() );

    builder.Append( ", " );
    builder.Append( nameof( Tasks ) );
    builder.Append( " = " );
    builder.Append( Tasks
      .ToString() );

    builder.Append( ", " );
    builder.Append( nameof( Users ) );
    builder.Append( " = " );
    builder.Append( Users
      .ToString() );

    return true;
    }

  /// <summary>
  /// Starts from the base hash, then for each member multiplies the running value by a fixed
  /// constant and adds that member's hash, in the same order Equals compares them. A null member
  /// hashes as 0. The "!" marks only silence nullable warnings. Any member added to Equals must be
  /// added here too, or equal records could hash differently.
  /// </summary>
  public override int GetHashCode()
    {
    int hash = base.GetHashCode();
    hash = hash * -1521134295 + EqualityComparer<long>.Default.GetHashCode( Count );
    hash = hash * -1521134295 + EqualityComparer<string?>.Default.GetHashCode( Next! );
    hash = hash * -1521134295 + EqualityComparer<string?>.Default.GetHashCode( Previous! );
    hash = hash * -1521134295 + EqualityComparer<ImmutableArray<ContactJson>?>.Default.GetHashCode( Contacts! );
    hash = hash * -1521134295 + EqualityComparer<ImmutableArray<CustomFieldDefinitionJson>?>.Default.GetHashCode( Custom_Fields! );
    hash = hash * -1521134295 + EqualityComparer<ImmutableArray<NoteJson>?>.Default.GetHashCode( Notes! );
    hash = hash * -1521134295 + EqualityComparer<ImmutableArray<OpportunityJson>?>.Default.GetHashCode( Opportunities! );
    hash = hash * -1521134295 + EqualityComparer<ImmutableArray<TaskEntryJson>?>.Default.GetHashCode( Tasks! );
    hash = hash * -1521134295 + EqualityComparer<ImmutableArray<UserJson>?>.Default.GetHashCode( Users! );
    return hash;
    }

  /// <summary>
  /// "&amp;&amp;" binds tighter than "||", so this reads as same-reference OR (base equal AND every
  /// member equal). A null other fails the base check before other.Count is read. Arrays compare as
  /// ImmutableArray values, which match on the wrapped array instance rather than element by
  /// element, so two separately built arrays with the same items are not equal.
  /// </summary>
  public virtual bool Equals( ResponseJson? other )
    =>
    ReferenceEquals( this, other )
    || base.Equals( ( DisplayRecord? )other )
    && EqualityComparer<long>.Default.Equals( Count, other.Count )
    && EqualityComparer<string?>.Default.Equals( Next, other.Next )
    && EqualityComparer<string?>.Default.Equals( Previous, other.Previous )
    && EqualityComparer<ImmutableArray<ContactJson>?>.Default.Equals( Contacts, other.Contacts )
    && EqualityComparer<ImmutableArray<CustomFieldDefinitionJson>?>.Default.Equals( Custom_Fields, other.Custom_Fields )
    && EqualityComparer<ImmutableArray<NoteJson>?>.Default.Equals( Notes, other.Notes )
    && EqualityComparer<ImmutableArray<OpportunityJson>?>.Default.Equals( Opportunities, other.Opportunities )
    && EqualityComparer<ImmutableArray<TaskEntryJson>?>.Default.Equals( Tasks, other.Tasks )
    && EqualityComparer<ImmutableArray<UserJson>?>.Default.Equals( Users, other.Users );

  // base->base->...->derived copy constructor
  protected ResponseJson( ResponseJson original )
    :
    base( original )
    {
    // Copies used by with-expressions are shallow: the arrays and strings are shared with the
    // original rather than duplicated.
    Count = original.Count;
    Next = original.Next;
    Previous = original.Previous;
    Contacts = original.Contacts;
    Custom_Fields = original.Custom_Fields;
    Notes = original.Notes;
    Opportunities = original.Opportunities;
    Tasks = original.Tasks;
    Users = original.Users;
    }

  }

/// <summary>
/// A company entity. Address and both phone numbers are nested records that may each be null.
/// </summary>
public record CompanyJson : JsonBase
  {
  public CompanyJson() {}

  protected override Type EqualityContract
    =>
    typeof( CompanyJson );

  public PostalAddressJson? Address
    {
    get;
    init;
    }

  public PhoneNumberJson? Fax_Number
    {
    get;
    init;
    }

  public PhoneNumberJson? Phone_Number
    {
    get;
    init;
    }

  public ImmutableArray<CustomFieldValueJson>? Custom_Fields
    {
    get;
    init;
    }

  public string? Notes
    {
    get;
    init;
    }

  public string? Website
    {
    get;
    init;
    }

  public string? Company_Name
    {
    get;
    init;
    }

  public string? Email_Address
    {
    get;
    init;
    }

  /// <summary>
  /// Adds Company_Name to the builder's Data part after the base has filled its parts. The "!" only
  /// silences the nullable warning, so a null name is still passed through.
  /// </summary>
  public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
    =>
    base.GetDebuggerDisplayBuilder( Builder )
    .Data.Add( Company_Name! );

  /// <summary>
  /// The text is prefixed with the type name, e.g. "CompanyJson{...}", with no space before the
  /// brace.
  /// </summary>
  public override string ToString()
    {
    System.Text.StringBuilder builder = new System.Text.StringBuilder();
    builder.Append( nameof( CompanyJson ) + '{' );

    if( PrintMembers( builder ) )
      builder.Append( "" + ' ' );

    builder.Append( '}' );
    return builder.ToString();
    }

  /// <summary>
  /// Same layout as the envelope: base members, a separator only when the base wrote something,
  /// then each member. Address and the phone numbers print through their own ToString, and a null
  /// one prints as an empty value.
  /// </summary>
  protected override bool PrintMembers( System.Text.StringBuilder builder )
    {
    if( base.PrintMembers( builder ) )
      // Following should be invariant and appear before others members of this class like "Id".
      builder.Append( ", " );

    //Add new members following this convention
    builder.Append( nameof( Address ) );
    builder.Append( " = " );
    builder.Append( (object?)Address );
    builder.Append( ", " );
    builder.Append( nameof( Fax_Number ) );
    builder.Append( " = " );
    builder.Append( (object?)Fax_Number );
    builder.Append( ", " );
    builder.Append( nameof( Phone_Number ) );
    builder.Append( " = " );
    builder.Append( (object?)Phone_Number );
    builder.Append( ", " );
    builder.Append( nameof( Custom_Fields ) );
    builder.Append( " = " );
    builder.Append( Custom_Fields
      .ToString() );

    builder.Append( ", " );
    builder.Append( nameof( Notes ) );
    builder.Append( " = " );
    builder.Append( (object?)Notes );
    builder.Append( ", " );
    builder.Append( nameof( Website ) );
    builder.Append( " = " );
    builder.Append( (object?)Website );
    builder.Append( ", " );
    builder.Append( nameof( Company_Name ) );
    builder.Append( " = " );
    builder.Append( (object?)Company_Name );
    builder.Append( ", " );
    builder.Append( nameof( Email_Address ) );
    builder.Append( " = " );
    builder.Append( (object?)Email_Address );
    return true;
    }

  /// <summary>
  /// Members are folded in the same order as in Equals below, so both must be kept in step when a
  /// property is added or removed.
  /// </summary>
  public override int GetHashCode()
    {
    int hash = base.GetHashCode();
    hash = hash * -1521134295 + EqualityComparer<PostalAddressJson?>.Default.GetHashCode( Address! );
    hash = hash * -1521134295 + EqualityComparer<PhoneNumberJson?>.Default.GetHashCode( Fax_Number! );
    hash = hash * -1521134295 + EqualityComparer<PhoneNumberJson?>.Default.GetHashCode( Phone_Number! );
    hash = hash * -1521134295 + EqualityComparer<ImmutableArray<CustomFieldValueJson>?>.Default.GetHashCode( Custom_Fields! );
    hash = hash * -1521134295 + EqualityComparer<string?>.Default.GetHashCode( Notes! );
    hash = hash * -1521134295 + EqualityComparer<string?>.Default.GetHashCode( Website! );
    hash = hash * -1521134295 + EqualityComparer<string?>.Default.GetHashCode( Company_Name! );
    hash = hash * -1521134295 + EqualityComparer<string?>.Default.GetHashCode( Email_Address! );
    return hash;
    }

  /// <summary>
  /// Nested records such as Address compare by their own record equality, while Custom_Fields
  /// compares by the wrapped array instance.
  /// </summary>
  public virtual bool Equals( CompanyJson? other )
    =>
    ReferenceEquals( this, other )
    || base.Equals( ( JsonBase? )other )
    && EqualityComparer<PostalAddressJson?>.Default.Equals( Address, other.Address )
    && EqualityComparer<PhoneNumberJson?>.Default.Equals( Fax_Number, other.Fax_Number )
    && EqualityComparer<PhoneNumberJson?>.Default.Equals( Phone_Number, other.Phone_Number )
    && EqualityComparer<ImmutableArray<CustomFieldValueJson>?>.Default.Equals( Custom_Fields, other.Custom_Fields )
    && EqualityComparer<string?>.Default.Equals( Notes, other.Notes )
    && EqualityComparer<string?>.Default.Equals( Website, other.Website )
    && EqualityComparer<string?>.Default.Equals( Company_Name, other.Company_Name )
    && EqualityComparer<string?>.Default.Equals( Email_Address, other.Email_Address );

  // base->base->...->derived copy constructor
  protected CompanyJson( CompanyJson original )
    :
    base( original )
    {
    // The nested address and phone records are shared with the original, not cloned.
    Address = original.Address;
    Fax_Number = original.Fax_Number;
    Phone_Number = original.Phone_Number;
    Custom_Fields = original.Custom_Fields;
    Notes = original.Notes;
    Website = original.Website;
    Company_Name = original.Company_Name;
    Email_Address = original.Email_Address;
    }

  }

/// <summary>
/// A contact entity with lists of emails, addresses, phones and custom field values, an owner id,
/// name parts, and a reference to a company.
/// </summary>
public record ContactJson : JsonBase
  {
  public ContactJson() {}

  protected override Type EqualityContract
    =>
    typeof( ContactJson );

  public ImmutableArray<EmailAddressJson>? Email_Addresses
    {
    get;
    init;
    }

  public ImmutableArray<PostalAddressJson>? Addresses
    {
    get;
    init;
    }

  public ImmutableArray<PhoneNumberJson>? Phone_Numbers
    {
    get;
    init;
    }

  public ImmutableArray<CustomFieldValueJson>? Custom_Fields
    {
    get;
    init;
    }

  /// <summary>
  /// Nullable, so an absent owner is distinguished from an id of 0.
  /// </summary>
  public long? Owner_Id
    {
    get;
    init;
    }

  public string? Given_Name
    {
    get;
    init;
    }

  public string? Middle_Name
    {
    get;
    init;
    }

  public string? Family_Name
    {
    get;
    init;
    }

  public string? Website
    {
    get;
    init;
    }

  /// <summary>
  /// Holds an IdReference to a CompanyJson rather than an embedded company record.
  /// </summary>
  public IdReference<CompanyJson>? Company
    {
    get;
    init;
    }

  /// <summary>
  /// Passes the given, middle and family names to the Join extension with "," as separator, and
  /// adds the result to Data. The "!" marks suppress nullable warnings only; any of the three parts
  /// may be null here.
  /// </summary>
  public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
    =>
    base.GetDebuggerDisplayBuilder( Builder )
    .Data.Add( new[] { Given_Name, Middle_Name, Family_Name } !.Join( "," )! );

  public override string ToString()
    {
    System.Text.StringBuilder builder = new System.Text.StringBuilder();
    builder.Append( nameof( ContactJson ) + '{' );

    if( PrintMembers( builder ) )
      builder.Append( "" + ' ' );

    builder.Append( '}' );
    return builder.ToString();
    }

  protected override bool PrintMembers( System.Text.StringBuilder builder )
    {
    if( base.PrintMembers( builder ) )
      // Following should be invariant and appear before others members of this class like "Id".
      builder.Append( ", " );

    //Add new members following this convention
    builder.Append( nameof( Email_Addresses ) );
    builder.Append( " = " );
    builder.Append( Email_Addresses
      .ToString() );

    builder.Append( ", " );
    builder.Append( nameof( Addresses ) );
    builder.Append( " = " );
    builder.Append( Addresses
      .ToString() );

    builder.Append( ", " );
    builder.Append( nameof( Phone_Numbers ) );
    builder.Append( " = " );
    builder.Append( Phone_Numbers
      .ToString() );

    builder.Append( ", " );
    builder.Append( nameof( Custom_Fields ) );
    builder.Append( " = " );
    builder.Append( Custom_Fields
      .ToString() );

    builder.Append( ", " );
    builder.Append( nameof( Owner_Id ) );
    builder.Append( " = " );
    // A null Owner_Id prints as an empty value, because a nullable with no value gives an empty
    // string.
    builder.Append( Owner_Id
      .ToString() );

    builder.Append( ", " );
    builder.Append( nameof( Given_Name ) );
    builder.Append( " = " );
    builder.Append( (object?)Given_Name );
    builder.Append( ", " );
    builder.Append( nameof( Middle_Name ) );
    builder.Append( " = " );
    builder.Append( (object?)Middle_Name );
    builder.Append( ", " );
    builder.Append( nameof( Family_Name ) );
    builder.Append( " = " );
    builder.Append( (object?)Family_Name );
    builder.Append( ", " );
    builder.Append( nameof( Website ) );
    builder.Append( " = " );
    builder.Append( (object?)Website );
    builder.Append( ", " );
    builder.Append( nameof( Company ) );
    builder.Append( " = " );
    builder.Append( (object?)Company );
    return true;
    }

  /// <summary>
  /// Folds ten members in Equals order; Owner_Id with no value and each null string contribute 0.
  /// </summary>
  public override int GetHashCode()
    {
    int hash = base.GetHashCode();
    hash = hash * -1521134295 + EqualityComparer<ImmutableArray<EmailAddressJson>?>.Default.GetHashCode( Email_Addresses! );
    hash = hash * -1521134295 + EqualityComparer<ImmutableArray<PostalAddressJson>?>.Default.GetHashCode( Addresses! );
    hash = hash * -1521134295 + EqualityComparer<ImmutableArray<PhoneNumberJson>?>.Default.GetHashCode( Phone_Numbers! );
    hash = hash * -1521134295 + EqualityComparer<ImmutableArray<CustomFieldValueJson>?>.Default.GetHashCode( Custom_Fields! );
    hash = hash * -1521134295 + EqualityComparer<long?>.Default.GetHashCode( Owner_Id! );
    hash = hash * -1521134295 + EqualityComparer<string?>.Default.GetHashCode( Given_Name! );
    hash = hash * -1521134295 + EqualityComparer<string?>.Default.GetHashCode( Middle_Name! );
    hash = hash * -1521134295 + EqualityComparer<string?>.Default.GetHashCode( Family_Name! );
    hash = hash * -1521134295 + EqualityComparer<string?>.Default.GetHashCode( Website! );
    hash = hash * -1521134295 + EqualityComparer<IdReference<CompanyJson>?>.Default.GetHashCode( Company! );
    return hash;
    }

  /// <summary>
  /// Company compares through IdReference's own equality, whose rules come from that type.
  /// </summary>
  public virtual bool Equals( ContactJson? other )
    =>
    ReferenceEquals( this, other )
    || base.Equals( ( JsonBase? )other )
    && EqualityComparer<ImmutableArray<EmailAddressJson>?>.Default.Equals( Email_Addresses, other.Email_Addresses )
    && EqualityComparer<ImmutableArray<PostalAddressJson>?>.Default.Equals( Addresses, other.Addresses )
    && EqualityComparer<ImmutableArray<PhoneNumberJson>?>.Default.Equals( Phone_Numbers, other.Phone_Numbers )
    && EqualityComparer<ImmutableArray<CustomFieldValueJson>?>.Default.Equals( Custom_Fields, other.Custom_Fields )
    && EqualityComparer<long?>.Default.Equals( Owner_Id, other.Owner_Id )
    && EqualityComparer<string?>.Default.Equals( Given_Name, other.Given_Name )
    && EqualityComparer<string?>.Default.Equals( Middle_Name, other.Middle_Name )
    && EqualityComparer<string?>.Default.Equals( Family_Name, other.Family_Name )
    && EqualityComparer<string?>.Default.Equals( Website, other.Website )
    && EqualityComparer<IdReference<CompanyJson>?>.Default.Equals( Company, other.Company );

  // base->base->...->derived copy constructor
  protected ContactJson( ContactJson original )
    :
    base( original )
    {
    // Copies field by field; the arrays and the Company reference are shared with the original.
    Email_Addresses = original.Email_Addresses;
    Addresses = original.Addresses;
    Phone_Numbers = original.Phone_Numbers;
    Custom_Fields = original.Custom_Fields;
    Owner_Id = original.Owner_Id;
    Given_Name = original.Given_Name;
    Middle_Name = original.Middle_Name;
    Family_Name = original.Family_Name;
    Website = original.Website;
    Company = original.Company;
    }

  }

/// <summary>
/// Describes a custom field's schema, not a value: label, field and record types, system name,
/// default and selection options.
/// </summary>
public record CustomFieldDefinitionJson : JsonBase
  {
  public CustomFieldDefinitionJson() {}

  protected override Type EqualityContract
    =>
    typeof( CustomFieldDefinitionJson );

  /*
required string: Public label for the field displayed within the CRM user interface.
  */
  public string? Label
    {
    get;
    init;
    }

  /*
required enum: An enum value: Text, TextArea, Dropdown, MultiSelect, Currency, Date, Decimal, State, Country, YesNo, Website, Email, PhoneNumber, WholeNumber or MixedUrl.
  */
  public CustomFieldDefinitionFieldType Field_Type
    {
    // Non-nullable enum, so if the body omits it the property keeps the enum's default, zero value
    // instead of null.
    get;
    init;
    }

  /*
required enum: An enum value: Contact, Company, Opportunity, FileBox, Products, Orders, PaymentPlan or SplitCommission.
  */
  public CustomFieldDefinitionParentType Record_Type
    {
    get;
    init;
    }

  /*
  string: A system-managed name for the Custom Field. Custom Field names are case insensitive and must be unique. Valid characters include ASCII Letters and Underscore.
  */
  public string? Field_Name
    {
    get;
    init;
    }

  /*
  string: The string value for the Default Value.
  */
  public string? Default_Value
    {
    get;
    init;
    }

  /*
  array of CustomFieldPreset: Return this only if field type is a selection field (e.g. MultiSelect, or Dropdown).
  */
  public ImmutableArray<CustomFieldPresetJson>? Options
    {
    get;
    init;
    }

  /// <summary>
  /// Adds Field_Type to the builder's Type part and Label to its Data part, so both show in the
  /// debugger display.
  /// </summary>
  public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
    =>
    base.GetDebuggerDisplayBuilder( Builder )
    .Type.Add( Field_Type )
    .Data.Add( Label! );

  public override string ToString()
    {
    System.Text.StringBuilder builder = new System.Text.StringBuilder();
    builder.Append( nameof( CustomFieldDefinitionJson ) + '{' );

    if( PrintMembers( builder ) )
      builder.Append( "" + ' ' );

    builder.Append( '}' );
    return builder.ToString();
    }

  protected override bool PrintMembers( System.Text.StringBuilder builder )
    {
    if( base.PrintMembers( builder ) )
      // Following should be invariant and appear before others members of this class like "Id".
      builder.Append( ", " );

    //Add new members following this convention
    builder.Append( nameof( Label ) );
    builder.Append( " = " );
    builder.Append( (object?)Label );
    builder.Append( ", " );
    builder.Append( nameof( Field_Type ) );
    builder.Append( " = " );
    // Enum ToString writes the member name, or the number if the value matches no defined member.
    builder.Append( Field_Type
      .ToString() );

    builder.Append( ", " );
    builder.Append( nameof( Record_Type ) );
    builder.Append( " = " );
    builder.Append( Record_Type
      .ToString() );

    builder.Append( ", " );
    builder.Append( nameof( Field_Name ) );
    builder.Append( " = " );
    builder.Append( (object?)Field_Name );
    builder.Append( ", " );
    builder.Append( nameof( Default_Value ) );
    builder.Append( " = " );
    builder.Append( (object?)Default_Value );
    builder.Append( ", " );
    builder.Append( nameof( Options ) );
    builder.Append( " = " );
    builder.Append( Options
      .ToString() );

    return true;
    }

  /// <summary>
  /// Both enums are hashed as plain values; the strings and Options follow in the order Equals
  /// uses.
  /// </summary>
  public override int GetHashCode()
    {
    int hash = base.GetHashCode();
    hash = hash * -1521134295 + EqualityComparer<string?>.Default.GetHashCode( Label! );
    hash = hash * -1521134295 + EqualityComparer<CustomFieldDefinitionFieldType>.Default.GetHashCode( Field_Type );
    hash = hash * -1521134295 + EqualityComparer<CustomFieldDefinitionParentType>.Default.GetHashCode( Record_Type );
    hash = hash * -1521134295 + EqualityComparer<string?>.Default.GetHashCode( Field_Name! );
    hash = hash * -1521134295 + EqualityComparer<string?>.Default.GetHashCode( Default_Value! );
    hash = hash * -1521134295 + EqualityComparer<ImmutableArray<CustomFieldPresetJson>?>.Default.GetHashCode( Options! );
    return hash;
    }

  /// <summary>
  /// Options compares by the wrapped array instance, so separately built preset lists with the same
  /// items do not match.
  /// </summary>
  public virtual bool Equals( CustomFieldDefinitionJson? other )
    =>
    ReferenceEquals( this, other )
    || base.Equals( ( JsonBase? )other )
    && EqualityComparer<string?>.Default.Equals( Label, other.Label )
    && EqualityComparer<CustomFieldDefinitionFieldType>.Default.Equals( Field_Type, other.Field_Type )
    && EqualityComparer<CustomFieldDefinitionParentType>.Default.Equals( Record_Type, other.Record_Type )
    && EqualityComparer<string?>.Default.Equals( Field_Name, other.Field_Name )
    && EqualityComparer<string?>.Default.Equals( Default_Value, other.Default_Value )
    && EqualityComparer<ImmutableArray<CustomFieldPresetJson>?>.Default.Equals( Options, other.Options );

  // base->base->...->derived copy constructor
  protected CustomFieldDefinitionJson( CustomFieldDefinitionJson original )
    :
    base( original )
    {
    // Copies each member in declaration order; Options shares its underlying array with the
    // original.
    Label = original.Label;
    Field_Type = original.Field_Type;
    Record_Type = original.Record_Type;
    Field_Name = original.Field_Name;
    Default_Value = original.Default_Value;
    Options = original.Options;
    }

  }
