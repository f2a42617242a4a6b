/*
 * Models one contact row read from JSON. It adds the contact's name, family, phone, web, three
 * address blocks, lookup, option-set, date and role fields to the members AuditBaseJson supplies.
 * A few properties carry serializer attributes that map them to JSON keys differing from their C#
 * names, including OData annotation keys that hold a lookup's table name or an option's display
 * label beside its numeric code. The rest of the record declares explicitly what C# would
 * otherwise synthesize for a record: text output, value equality, hashing and a copy constructor
 * for with-expressions. Those four walk the same properties in the same order, and each calls the
 * base first.
 */
#nullable enable
namespace UniversalMigrator.Connectivity.DynamicsBase;

/// <summary>
/// As a record deriving from AuditBaseJson, instances compare by value and support
/// with-expressions. A record may only inherit from another record, so the base adds its own part
/// to equality, hashing, printing and copying through the base calls further down. Every property
/// here is init-only. Once deserialization or an object initializer has set the values, a changed
/// contact is obtained only by producing a copy.
/// </summary>
public record ContactBaseJson
   : AuditBaseJson
{
   /// <summary>
   /// Overrides the base Id so JSON reads and writes it under the key contactid rather than a name
   /// derived from Id. The printing, hashing and equality members in this record do not touch Id;
   /// they cover only the properties declared after it, plus whatever the base calls handle.
   /// </summary>
   [global::System.Text.Json.Serialization.JsonPropertyName("contactid")]
   public override string Id { get; init; }

   /// <summary>
   /// Properties without a JsonPropertyName attribute bind by their C# name under the
   /// JsonSerializerOptions the caller passes. With default options the match is case-sensitive, so
   /// a key spelled jobtitle fills JobTitle only when case-insensitive matching or a suitable
   /// naming policy is in effect. By default a key that matches no property is skipped, and the
   /// property keeps its default, null.
   /// </summary>
   public string? JobTitle { get; init; }
   /// <summary>
   /// FullName is read as its own value and is never composed from the separate name parts. It can
   /// therefore disagree with FirstName and LastName whenever the source data does.
   /// </summary>
   public string? FullName { get; init; }
   public string? Salutation { get; init; }

   /// <summary>
   /// The five name parts are stored independently, and nothing in this record derives one from
   /// another or checks them for consistency. Any of them may be null while the others are set.
   /// </summary>
   public string? FirstName { get; init; }
   public string? LastName { get; init; }
   public string? MiddleName { get; init; }
   public string? NickName { get; init; }
   public string? Suffix { get; init; }

   /// <summary>
   /// SpousesName and ChildrensNames are free text. NumberOfChildren is a separate count, and the
   /// record never checks that the count agrees with the names listed.
   /// </summary>
   public string? SpousesName { get; init; }
   /// <summary>
   /// Typed long?, so a JSON number lands here and a JSON null or a missing key leaves null. A
   /// number with a fractional part, or one outside the long range, makes System.Text.Json throw a
   /// JsonException, which fails deserialization of the whole record.
   /// </summary>
   public long? NumberOfChildren { get; init; }
   public string? ChildrensNames { get; init; }

   /// <summary>
   /// The email slots and phone fields keep whatever text the source holds, with no format check,
   /// trimming or normalisation. Equals later compares them exactly as received.
   /// </summary>
   public string? EmailAddress1 { get; init; }
   public string? EmailAddress2 { get; init; }
   public string? EmailAddress3 { get; init; }
   public string? Fax { get; init; }
   public string? Pager { get; init; }
   public string? MobilePhone { get; init; }
   public string? Telephone1 { get; init; }
   public string? Telephone2 { get; init; }
   public string? Telephone3 { get; init; }

   /// <summary>
   /// Mapped to the JSON key company, so the C# name CompanyPhone never appears in the payload.
   /// Renaming the property keeps the binding, but editing the attribute string changes which key
   /// is read and written.
   /// </summary>
   [global::System.Text.Json.Serialization.JsonPropertyName("company")]
   public string? CompanyPhone { get; init; }

   /// <summary>
   /// Same pattern as CompanyPhone: the key callback fills CallbackPhone, and serializing writes
   /// the value back under callback.
   /// </summary>
   [global::System.Text.Json.Serialization.JsonPropertyName("callback")]
   public string? CallbackPhone { get; init; }

   /// <summary>
   /// Both URL fields are plain strings, not Uri. Relative, malformed or empty values pass through
   /// deserialization unchanged.
   /// </summary>
   public string? FtpSiteUrl { get; init; }
   public string? WebSiteUrl { get; init; }
   public string? Description { get; init; }

   /// <summary>
   /// First of three address blocks with identical shapes. Each block holds an id, a name, three
   /// lines, a post office box, city, county, state or province, postal code, country, three phones
   /// and a fax. The fields are independent, so a block may be partly filled. With case-insensitive
   /// matching, a key such as address1_line1 binds to Address1_Line1, since the underscore is part
   /// of both spellings.
   /// </summary>
   public string? Address1_AddressId { get; init; }
   public string? Address1_Name { get; init; }
   public string? Address1_Line1 { get; init; }
   public string? Address1_Line2 { get; init; }
   public string? Address1_Line3 { get; init; }
   public string? Address1_PostOfficeBox { get; init; }
   public string? Address1_City { get; init; }
   public string? Address1_County { get; init; }
   public string? Address1_StateOrProvince { get; init; }
   public string? Address1_PostalCode { get; init; }
   public string? Address1_Country { get; init; }
   public string? Address1_Telephone1 { get; init; }
   public string? Address1_Telephone2 { get; init; }
   public string? Address1_Telephone3 { get; init; }
   public string? Address1_Fax { get; init; }

   /// <summary>
   /// Mirrors the first block field for field under the Address2 prefix. ToString, equality,
   /// hashing and the copy constructor each list these in the same order, so a field added to one
   /// block must also be added to each of those lists.
   /// </summary>
   public string? Address2_AddressId { get; init; }
   public string? Address2_Name { get; init; }
   public string? Address2_Line1 { get; init; }
   public string? Address2_Line2 { get; init; }
   public string? Address2_Line3 { get; init; }
   public string? Address2_PostOfficeBox { get; init; }
   public string? Address2_City { get; init; }
   public string? Address2_County { get; init; }
   public string? Address2_StateOrProvince { get; init; }
   public string? Address2_PostalCode { get; init; }
   public string? Address2_Country { get; init; }
   public string? Address2_Telephone1 { get; init; }
   public string? Address2_Telephone2 { get; init; }
   public string? Address2_Telephone3 { get; init; }
   public string? Address2_Fax { get; init; }

   /// <summary>
   /// Third block in the same layout. No member of this record treats a block as a unit. Comparing,
   /// printing or copying an address means handling each of its fifteen properties one at a time.
   /// </summary>
   public string? Address3_AddressId { get; init; }
   public string? Address3_Name { get; init; }
   public string? Address3_Line1 { get; init; }
   public string? Address3_Line2 { get; init; }
   public string? Address3_Line3 { get; init; }
   public string? Address3_PostOfficeBox { get; init; }
   public string? Address3_City { get; init; }
   public string? Address3_County { get; init; }
   public string? Address3_StateOrProvince { get; init; }
   public string? Address3_PostalCode { get; init; }
   public string? Address3_Country { get; init; }
   public string? Address3_Telephone1 { get; init; }
   public string? Address3_Telephone2 { get; init; }
   public string? Address3_Telephone3 { get; init; }
   public string? Address3_Fax { get; init; }

   /// <summary>
   /// Reads the Web API lookup key _parentcustomerid_value, which holds the referenced row's id as
   /// a string. It stays null when the payload has null there or lacks the key.
   /// </summary>
   [global::System.Text.Json.Serialization.JsonPropertyName("_parentcustomerid_value")]
   public string? ParentCustomer_Id { get; init; }

   /// <summary>
   /// Reads the lookuplogicalname annotation on the same lookup, which names the table that the id
   /// in ParentCustomer_Id belongs to. The id alone does not say which table to look in, so the two
   /// are meant to be read as a pair. The annotation appears only when the request asked the
   /// service to include annotations, so this can be null even when ParentCustomer_Id is set.
   /// </summary>
   [global::System.Text.Json.Serialization.JsonPropertyName("_parentcustomerid_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
   public string? ParentCustomer_Type { get; init; }

   /// <summary>
   /// The raw numeric option code for gendercode, kept as long? so the code survives even when no
   /// label arrives. For example, a payload with gendercode 1 and no annotation yields Gender_Id =
   /// 1 and Gender_Text = null.
   /// </summary>
   [global::System.Text.Json.Serialization.JsonPropertyName("gendercode")]
   public long? Gender_Id { get; init; }

   /// <summary>
   /// The FormattedValue annotation carries the option's display label as text, which can depend on
   /// the requesting user's language. Comparisons that must not vary with language should use
   /// Gender_Id instead.
   /// </summary>
   [global::System.Text.Json.Serialization.JsonPropertyName("gendercode@OData.Community.Display.V1.FormattedValue")]
   public string? Gender_Text { get; init; }

   /// <summary>
   /// Option code for familystatuscode, handled like Gender_Id: a number or null. Any label comes
   /// from the separate annotation key mapped just below.
   /// </summary>
   [global::System.Text.Json.Serialization.JsonPropertyName("familystatuscode")]
   public long? MaritalStatus_Id { get; init; }

   /// <summary>
   /// Display label for the marital status code. It is filled only when the payload includes the
   /// FormattedValue annotation for familystatuscode, and otherwise stays null.
   /// </summary>
   [global::System.Text.Json.Serialization.JsonPropertyName("familystatuscode@OData.Community.Display.V1.FormattedValue")]
   public string? MaritalStatus_Text { get; init; }

   /// <summary>
   /// DateOnly? holds the birth date with no time or offset. System.Text.Json reads DateOnly from a
   /// date string such as 1980-05-12. A JSON null or a missing key leaves null. A string the
   /// converter cannot read as a date throws and fails deserialization of the whole record.
   /// </summary>
   [global::System.Text.Json.Serialization.JsonPropertyName("birthdate")]
   public global::System.DateOnly? BirthDate { get; init; }

   /// <summary>
   /// Read the same way as BirthDate. The two dates are independent, and neither is checked against
   /// the other.
   /// </summary>
   [global::System.Text.Json.Serialization.JsonPropertyName("anniversary")]
   public global::System.DateOnly? Anniversary { get; init; }

   /// <summary>
   /// Kept as a string mapped to the lowercase key. Leading zeros, dashes or letters in the source
   /// survive because the value is never parsed as a number.
   /// </summary>
   [global::System.Text.Json.Serialization.JsonPropertyName("governmentid")]
   public string? GovernmentId { get; init; }

   /// <summary>
   /// Maps to employeeid and, like GovernmentId, stays a string throughout: in ToString output, in
   /// hashing and in ordinal equality.
   /// </summary>
   [global::System.Text.Json.Serialization.JsonPropertyName("employeeid")]
   public string? EmployeeId { get; init; }

   /// <summary>
   /// The assistant and manager fields have no JsonPropertyName, so they follow the same
   /// name-matching rule described at JobTitle.
   /// </summary>
   public string? AssistantName { get; init; }
   public string? AssistantPhone { get; init; }
   public string? ManagerName { get; init; }
   public string? ManagerPhone { get; init; }

   /// <summary>
   /// Lets the base fill the builder first, then passes FirstName, MiddleName and LastName to its
   /// Data.Add in that order, which differs from their declaration order of first, last, middle. It
   /// returns whatever that Add call returns. Null name parts are passed as they are.
   /// </summary>
   public override global::System.DisplayBuilder GetDebuggerDisplayBuilder(global::System.DisplayBuilder Builder)
      => base.GetDebuggerDisplayBuilder(Builder).Data.Add(FirstName, MiddleName, LastName);

   #region Generate
   #region ToString
   /// <summary>
   /// Keeps the usual record text layout: the type name, then " { ", then the member list from
   /// PrintMembers, then a space and the closing brace. PrintMembers below always returns true, so
   /// that space is always written. With a base that prints nothing, JobTitle set to Engineer and
   /// FullName null, the text begins ContactBaseJson { JobTitle = Engineer, FullName = , and ends
   /// ManagerPhone = followed by the space and brace.
   /// </summary>
   public override string ToString()
   {
      // Each call starts its own StringBuilder, which this method alone writes to and then turns
      // into the returned string.
      var sb = new global::System.Text.StringBuilder();
      // The name is a literal rather than taken from GetType(). Renaming the record leaves this
      // text unchanged unless the literal is edited as well. The comments around the literal have
      // no runtime effect.
      sb.Append(/*<[@ContractName@]>*/ "ContactBaseJson" /*</[@ContractName@]>*/);
      sb.Append(" { ");
      // The result of PrintMembers decides the spacing: true means members were written, so a
      // space separates the last one from the brace.
      if (PrintMembers(sb))
         sb.Append(' ');
      // Every call rebuilds the whole text from the current property values; nothing is cached
      // between calls.
      sb.Append('}');
      return sb.ToString();
   }

   /// <summary>
   /// Appends each property declared here as Name = value, joined by ", ", after whatever the base
   /// writes. Strings are appended directly, so a null adds nothing and leaves just the label and "
   /// = ". The nullable numbers and dates go through ToString(), which yields an empty string when
   /// they hold no value. The paired comments around each piece do nothing at runtime. The method
   /// writes at least one member and returns true, which ToString and any derived PrintMembers use
   /// to place separators.
   /// </summary>
   protected override bool PrintMembers(global::System.Text.StringBuilder builder)
   {
      // Writes the base members first. A true result means the base wrote something, so a comma
      // and space go before JobTitle. If the base returns false, JobTitle opens the list with no
      // leading separator.
      if (base.PrintMembers(builder))
         builder.Append(", ");
      // nameof keeps the printed label in step with the property if it is renamed, while the
      // literal " = " and ", " pieces fix the layout. For JobTitle Engineer the builder gains
      // JobTitle, then " = ", then Engineer, then ", ".
      builder.Append(/*<[@JobTitle_DisplayName@]>*/nameof(JobTitle)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@JobTitle_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      // StringBuilder.Append with a null string appends nothing. An unset JobTitle prints as
      // JobTitle = followed directly by the separator, the same text an empty string gives, so the
      // output cannot tell null from empty.
      builder.Append(JobTitle);
      builder.Append(/*<[@JobTitle_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@FullName_DisplayName@]>*/nameof(FullName)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@FullName_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(FullName);
      builder.Append(/*<[@FullName_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Salutation_DisplayName@]>*/nameof(Salutation)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Salutation_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Salutation);
      builder.Append(/*<[@Salutation_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@FirstName_DisplayName@]>*/nameof(FirstName)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@FirstName_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(FirstName);
      builder.Append(/*<[@FirstName_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@LastName_DisplayName@]>*/nameof(LastName)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@LastName_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(LastName);
      builder.Append(/*<[@LastName_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@MiddleName_DisplayName@]>*/nameof(MiddleName)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@MiddleName_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(MiddleName);
      builder.Append(/*<[@MiddleName_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@NickName_DisplayName@]>*/nameof(NickName)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@NickName_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(NickName);
      builder.Append(/*<[@NickName_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Suffix_DisplayName@]>*/nameof(Suffix)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Suffix_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Suffix);
      builder.Append(/*<[@Suffix_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@SpousesName_DisplayName@]>*/nameof(SpousesName)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@SpousesName_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(SpousesName);
      builder.Append(/*<[@SpousesName_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@NumberOfChildren_DisplayName@]>*/nameof(NumberOfChildren)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@NumberOfChildren_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      // NumberOfChildren is long?, so ToString() runs on the Nullable: it returns an empty string
      // when there is no value and, for a value of 3, the digits 3.
      builder.Append(NumberOfChildren.ToString());
      builder.Append(/*<[@NumberOfChildren_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@ChildrensNames_DisplayName@]>*/nameof(ChildrensNames)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@ChildrensNames_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(ChildrensNames);
      builder.Append(/*<[@ChildrensNames_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      // Email values print verbatim, including any spaces the source kept, because nothing here
      // trims or masks them.
      builder.Append(/*<[@EmailAddress1_DisplayName@]>*/nameof(EmailAddress1)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@EmailAddress1_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(EmailAddress1);
      builder.Append(/*<[@EmailAddress1_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@EmailAddress2_DisplayName@]>*/nameof(EmailAddress2)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@EmailAddress2_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(EmailAddress2);
      builder.Append(/*<[@EmailAddress2_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@EmailAddress3_DisplayName@]>*/nameof(EmailAddress3)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@EmailAddress3_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(EmailAddress3);
      builder.Append(/*<[@EmailAddress3_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Fax_DisplayName@]>*/nameof(Fax)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Fax_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Fax);
      builder.Append(/*<[@Fax_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Pager_DisplayName@]>*/nameof(Pager)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Pager_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Pager);
      builder.Append(/*<[@Pager_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@MobilePhone_DisplayName@]>*/nameof(MobilePhone)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@MobilePhone_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(MobilePhone);
      builder.Append(/*<[@MobilePhone_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Telephone1_DisplayName@]>*/nameof(Telephone1)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Telephone1_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Telephone1);
      builder.Append(/*<[@Telephone1_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Telephone2_DisplayName@]>*/nameof(Telephone2)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Telephone2_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Telephone2);
      builder.Append(/*<[@Telephone2_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Telephone3_DisplayName@]>*/nameof(Telephone3)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Telephone3_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Telephone3);
      builder.Append(/*<[@Telephone3_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@CompanyPhone_DisplayName@]>*/nameof(CompanyPhone)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@CompanyPhone_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      // The printed label is the C# name CompanyPhone, not the JSON key company. Log text and
      // payload keys therefore differ for this field and for CallbackPhone below.
      builder.Append(CompanyPhone);
      builder.Append(/*<[@CompanyPhone_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@CallbackPhone_DisplayName@]>*/nameof(CallbackPhone)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@CallbackPhone_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(CallbackPhone);
      builder.Append(/*<[@CallbackPhone_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@FtpSiteUrl_DisplayName@]>*/nameof(FtpSiteUrl)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@FtpSiteUrl_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(FtpSiteUrl);
      builder.Append(/*<[@FtpSiteUrl_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@WebSiteUrl_DisplayName@]>*/nameof(WebSiteUrl)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@WebSiteUrl_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(WebSiteUrl);
      builder.Append(/*<[@WebSiteUrl_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Description_DisplayName@]>*/nameof(Description)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Description_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Description);
      builder.Append(/*<[@Description_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      // Address fields print in block order, Address1 then Address2 then Address3, each in
      // declaration order, so two printed contacts line up field by field.
      builder.Append(/*<[@Address1_AddressId_DisplayName@]>*/nameof(Address1_AddressId)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Address1_AddressId_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Address1_AddressId);
      builder.Append(/*<[@Address1_AddressId_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Address1_Name_DisplayName@]>*/nameof(Address1_Name)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Address1_Name_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Address1_Name);
      builder.Append(/*<[@Address1_Name_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Address1_Line1_DisplayName@]>*/nameof(Address1_Line1)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Address1_Line1_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Address1_Line1);
      builder.Append(/*<[@Address1_Line1_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Address1_Line2_DisplayName@]>*/nameof(Address1_Line2)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Address1_Line2_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Address1_Line2);
      builder.Append(/*<[@Address1_Line2_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Address1_Line3_DisplayName@]>*/nameof(Address1_Line3)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Address1_Line3_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Address1_Line3);
      builder.Append(/*<[@Address1_Line3_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Address1_PostOfficeBox_DisplayName@]>*/nameof(Address1_PostOfficeBox)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Address1_PostOfficeBox_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Address1_PostOfficeBox);
      builder.Append(/*<[@Address1_PostOfficeBox_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Address1_City_DisplayName@]>*/nameof(Address1_City)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Address1_City_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Address1_City);
      builder.Append(/*<[@Address1_City_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Address1_County_DisplayName@]>*/nameof(Address1_County)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Address1_County_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Address1_County);
      builder.Append(/*<[@Address1_County_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Address1_StateOrProvince_DisplayName@]>*/nameof(Address1_StateOrProvince)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Address1_StateOrProvince_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Address1_StateOrProvince);
      builder.Append(/*<[@Address1_StateOrProvince_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Address1_PostalCode_DisplayName@]>*/nameof(Address1_PostalCode)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Address1_PostalCode_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Address1_PostalCode);
      builder.Append(/*<[@Address1_PostalCode_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Address1_Country_DisplayName@]>*/nameof(Address1_Country)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Address1_Country_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Address1_Country);
      builder.Append(/*<[@Address1_Country_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Address1_Telephone1_DisplayName@]>*/nameof(Address1_Telephone1)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Address1_Telephone1_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Address1_Telephone1);
      builder.Append(/*<[@Address1_Telephone1_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Address1_Telephone2_DisplayName@]>*/nameof(Address1_Telephone2)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Address1_Telephone2_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Address1_Telephone2);
      builder.Append(/*<[@Address1_Telephone2_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Address1_Telephone3_DisplayName@]>*/nameof(Address1_Telephone3)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Address1_Telephone3_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Address1_Telephone3);
      builder.Append(/*<[@Address1_Telephone3_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Address1_Fax_DisplayName@]>*/nameof(Address1_Fax)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Address1_Fax_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Address1_Fax);
      builder.Append(/*<[@Address1_Fax_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      // The Address2 block prints in the same order as Address1. Each label carries its block
      // prefix, so the same field from different blocks stays distinguishable.
      builder.Append(/*<[@Address2_AddressId_DisplayName@]>*/nameof(Address2_AddressId)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Address2_AddressId_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Address2_AddressId);
      builder.Append(/*<[@Address2_AddressId_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Address2_Name_DisplayName@]>*/nameof(Address2_Name)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Address2_Name_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Address2_Name);
      builder.Append(/*<[@Address2_Name_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Address2_Line1_DisplayName@]>*/nameof(Address2_Line1)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Address2_Line1_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Address2_Line1);
      builder.Append(/*<[@Address2_Line1_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Address2_Line2_DisplayName@]>*/nameof(Address2_Line2)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Address2_Line2_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Address2_Line2);
      builder.Append(/*<[@Address2_Line2_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Address2_Line3_DisplayName@]>*/nameof(Address2_Line3)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Address2_Line3_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Address2_Line3);
      builder.Append(/*<[@Address2_Line3_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Address2_PostOfficeBox_DisplayName@]>*/nameof(Address2_PostOfficeBox)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Address2_PostOfficeBox_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Address2_PostOfficeBox);
      builder.Append(/*<[@Address2_PostOfficeBox_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Address2_City_DisplayName@]>*/nameof(Address2_City)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Address2_City_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Address2_City);
      builder.Append(/*<[@Address2_City_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Address2_County_DisplayName@]>*/nameof(Address2_County)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Address2_County_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Address2_County);
      builder.Append(/*<[@Address2_County_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Address2_StateOrProvince_DisplayName@]>*/nameof(Address2_StateOrProvince)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Address2_StateOrProvince_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Address2_StateOrProvince);
      builder.Append(/*<[@Address2_StateOrProvince_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Address2_PostalCode_DisplayName@]>*/nameof(Address2_PostalCode)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Address2_PostalCode_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Address2_PostalCode);
      builder.Append(/*<[@Address2_PostalCode_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Address2_Country_DisplayName@]>*/nameof(Address2_Country)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Address2_Country_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Address2_Country);
      builder.Append(/*<[@Address2_Country_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Address2_Telephone1_DisplayName@]>*/nameof(Address2_Telephone1)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Address2_Telephone1_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Address2_Telephone1);
      builder.Append(/*<[@Address2_Telephone1_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Address2_Telephone2_DisplayName@]>*/nameof(Address2_Telephone2)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Address2_Telephone2_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Address2_Telephone2);
      builder.Append(/*<[@Address2_Telephone2_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Address2_Telephone3_DisplayName@]>*/nameof(Address2_Telephone3)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Address2_Telephone3_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Address2_Telephone3);
      builder.Append(/*<[@Address2_Telephone3_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Address2_Fax_DisplayName@]>*/nameof(Address2_Fax)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Address2_Fax_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Address2_Fax);
      builder.Append(/*<[@Address2_Fax_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      // Address3 comes last of the blocks. After its fax follow the lookup, option-set, date and
      // role fields, still in declaration order.
      builder.Append(/*<[@Address3_AddressId_DisplayName@]>*/nameof(Address3_AddressId)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Address3_AddressId_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Address3_AddressId);
      builder.Append(/*<[@Address3_AddressId_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Address3_Name_DisplayName@]>*/nameof(Address3_Name)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Address3_Name_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Address3_Name);
      builder.Append(/*<[@Address3_Name_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Address3_Line1_DisplayName@]>*/nameof(Address3_Line1)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Address3_Line1_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Address3_Line1);
      builder.Append(/*<[@Address3_Line1_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Address3_Line2_DisplayName@]>*/nameof(Address3_Line2)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Address3_Line2_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Address3_Line2);
      builder.Append(/*<[@Address3_Line2_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Address3_Line3_DisplayName@]>*/nameof(Address3_Line3)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Address3_Line3_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Address3_Line3);
      builder.Append(/*<[@Address3_Line3_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Address3_PostOfficeBox_DisplayName@]>*/nameof(Address3_PostOfficeBox)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Address3_PostOfficeBox_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Address3_PostOfficeBox);
      builder.Append(/*<[@Address3_PostOfficeBox_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Address3_City_DisplayName@]>*/nameof(Address3_City)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Address3_City_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Address3_City);
      builder.Append(/*<[@Address3_City_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Address3_County_DisplayName@]>*/nameof(Address3_County)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Address3_County_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Address3_County);
      builder.Append(/*<[@Address3_County_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Address3_StateOrProvince_DisplayName@]>*/nameof(Address3_StateOrProvince)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Address3_StateOrProvince_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Address3_StateOrProvince);
      builder.Append(/*<[@Address3_StateOrProvince_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Address3_PostalCode_DisplayName@]>*/nameof(Address3_PostalCode)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Address3_PostalCode_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Address3_PostalCode);
      builder.Append(/*<[@Address3_PostalCode_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Address3_Country_DisplayName@]>*/nameof(Address3_Country)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Address3_Country_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Address3_Country);
      builder.Append(/*<[@Address3_Country_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Address3_Telephone1_DisplayName@]>*/nameof(Address3_Telephone1)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Address3_Telephone1_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Address3_Telephone1);
      builder.Append(/*<[@Address3_Telephone1_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Address3_Telephone2_DisplayName@]>*/nameof(Address3_Telephone2)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Address3_Telephone2_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Address3_Telephone2);
      builder.Append(/*<[@Address3_Telephone2_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Address3_Telephone3_DisplayName@]>*/nameof(Address3_Telephone3)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Address3_Telephone3_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Address3_Telephone3);
      builder.Append(/*<[@Address3_Telephone3_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Address3_Fax_DisplayName@]>*/nameof(Address3_Fax)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Address3_Fax_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Address3_Fax);
      builder.Append(/*<[@Address3_Fax_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      // The lookup id and its table name print next to each other, so the pair reads together in
      // logs even when one of them is empty.
      builder.Append(/*<[@ParentCustomer_Id_DisplayName@]>*/nameof(ParentCustomer_Id)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@ParentCustomer_Id_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(ParentCustomer_Id);
      builder.Append(/*<[@ParentCustomer_Id_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@ParentCustomer_Type_DisplayName@]>*/nameof(ParentCustomer_Type)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@ParentCustomer_Type_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(ParentCustomer_Type);
      builder.Append(/*<[@ParentCustomer_Type_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Gender_Id_DisplayName@]>*/nameof(Gender_Id)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Gender_Id_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      // Gender_Id prints only the number, for example Gender_Id = 1, and its label follows
      // separately as Gender_Text. With no code set, nothing follows the equals sign.
      builder.Append(Gender_Id.ToString());
      builder.Append(/*<[@Gender_Id_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Gender_Text_DisplayName@]>*/nameof(Gender_Text)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Gender_Text_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(Gender_Text);
      builder.Append(/*<[@Gender_Text_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@MaritalStatus_Id_DisplayName@]>*/nameof(MaritalStatus_Id)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@MaritalStatus_Id_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      // Printed like Gender_Id: the raw code through Nullable<long>.ToString(), or nothing when
      // absent.
      builder.Append(MaritalStatus_Id.ToString());
      builder.Append(/*<[@MaritalStatus_Id_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@MaritalStatus_Text_DisplayName@]>*/nameof(MaritalStatus_Text)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@MaritalStatus_Text_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(MaritalStatus_Text);
      builder.Append(/*<[@MaritalStatus_Text_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@BirthDate_DisplayName@]>*/nameof(BirthDate)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@BirthDate_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      // DateOnly?.ToString() formats with the current culture's short date pattern. The same
      // BirthDate can print as 5/12/1980 under one culture and 12.05.1980 under another, and
      // prints nothing when unset. Code parsing this text back would depend on the culture in
      // force when it was written.
      builder.Append(BirthDate.ToString());
      builder.Append(/*<[@BirthDate_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@Anniversary_DisplayName@]>*/nameof(Anniversary)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@Anniversary_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      // Uses the same culture-dependent date formatting as BirthDate.
      builder.Append(Anniversary.ToString());
      builder.Append(/*<[@Anniversary_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@GovernmentId_DisplayName@]>*/nameof(GovernmentId)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@GovernmentId_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(GovernmentId);
      builder.Append(/*<[@GovernmentId_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@EmployeeId_DisplayName@]>*/nameof(EmployeeId)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@EmployeeId_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(EmployeeId);
      builder.Append(/*<[@EmployeeId_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@AssistantName_DisplayName@]>*/nameof(AssistantName)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@AssistantName_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(AssistantName);
      builder.Append(/*<[@AssistantName_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@AssistantPhone_DisplayName@]>*/nameof(AssistantPhone)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@AssistantPhone_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(AssistantPhone);
      builder.Append(/*<[@AssistantPhone_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      builder.Append(/*<[@ManagerName_DisplayName@]>*/nameof(ManagerName)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@ManagerName_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(ManagerName);
      builder.Append(/*<[@ManagerName_Separator@]>*/", "/*</[@ToStringSeperator@]>*/);
      // ManagerPhone is the last member, so no separator follows it; ToString supplies the closing
      // space and brace.
      builder.Append(/*<[@ManagerPhone_DisplayName@]>*/nameof(ManagerPhone)/*</[@ToStringDisplayName@]>*/);
      builder.Append(/*<[@ManagerPhone_DisplayValue@]>*/ " = "/*</[@ToStringDisplayName@]>*/);
      builder.Append(ManagerPhone);
      // Always true, because the members above have been written. A derived record whose
      // PrintMembers checks this result will therefore always add ", " before its own members.
      return true;
   }
   #endregion ToString

   #region Equality
   /// <summary>
   /// Starts from base.GetHashCode(). For each property declared here, in declaration order, it
   /// multiplies the running value by -1521134295 and adds that property's hash from
   /// EqualityComparer&lt;T&gt;.Default. A null string, long? or DateOnly? adds 0. With a base hash
   /// of 0 and every property null except ManagerPhone, each step yields 0, so the result is
   /// ManagerPhone's hash. Overflow wraps under C#'s default unchecked arithmetic. .NET randomizes
   /// string hashes per process, so results must not be stored or compared across runs.
   /// </summary>
   public override int GetHashCode()
      => ((((((((((((((((((((((((((((((((((((((((((((((((((((((((((((((((((((((((((((((((((((
         base.GetHashCode()
         * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(JobTitle)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(FullName)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Salutation)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(FirstName)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(LastName)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(MiddleName)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(NickName)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Suffix)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(SpousesName)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<long?>.Default.GetHashCode(NumberOfChildren)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(ChildrensNames)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(EmailAddress1)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(EmailAddress2)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(EmailAddress3)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Fax)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Pager)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(MobilePhone)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Telephone1)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Telephone2)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Telephone3)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(CompanyPhone)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(CallbackPhone)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(FtpSiteUrl)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(WebSiteUrl)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Description)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Address1_AddressId)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Address1_Name)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Address1_Line1)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Address1_Line2)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Address1_Line3)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Address1_PostOfficeBox)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Address1_City)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Address1_County)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Address1_StateOrProvince)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Address1_PostalCode)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Address1_Country)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Address1_Telephone1)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Address1_Telephone2)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Address1_Telephone3)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Address1_Fax)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Address2_AddressId)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Address2_Name)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Address2_Line1)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Address2_Line2)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Address2_Line3)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Address2_PostOfficeBox)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Address2_City)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Address2_County)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Address2_StateOrProvince)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Address2_PostalCode)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Address2_Country)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Address2_Telephone1)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Address2_Telephone2)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Address2_Telephone3)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Address2_Fax)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Address3_AddressId)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Address3_Name)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Address3_Line1)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Address3_Line2)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Address3_Line3)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Address3_PostOfficeBox)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Address3_City)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Address3_County)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Address3_StateOrProvince)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Address3_PostalCode)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Address3_Country)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Address3_Telephone1)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Address3_Telephone2)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Address3_Telephone3)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Address3_Fax)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(ParentCustomer_Id)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(ParentCustomer_Type)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<long?>.Default.GetHashCode(Gender_Id)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Gender_Text)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<long?>.Default.GetHashCode(MaritalStatus_Id)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(MaritalStatus_Text)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<global::System.DateOnly?>.Default.GetHashCode(BirthDate)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<global::System.DateOnly?>.Default.GetHashCode(Anniversary)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(GovernmentId)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(EmployeeId)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(AssistantName)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(AssistantPhone)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(ManagerName)
         ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(ManagerPhone));

   /// <summary>
   /// Returns true at once for the same reference. Otherwise base.Equals(other) must hold, then
   /// every property declared here must match in declaration order, stopping at the first
   /// difference. Strings compare ordinally and case-sensitively, so Smith and smith differ. Two
   /// nulls are equal, and null never equals a value. Properties of other are read only after
   /// base.Equals(other) returns true, so a null other relies on the base returning false. This
   /// method must cover the same properties as GetHashCode, so that equal contacts hash alike for
   /// dictionaries and hash sets.
   /// </summary>
   public virtual bool Equals(ContactBaseJson? other)
      => ((object)this == other) || (true
         && base.Equals(other)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(JobTitle, other.JobTitle)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(FullName, other.FullName)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Salutation, other.Salutation)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(FirstName, other.FirstName)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(LastName, other.LastName)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(MiddleName, other.MiddleName)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(NickName, other.NickName)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Suffix, other.Suffix)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(SpousesName, other.SpousesName)
         && global::System.Collections.Generic.EqualityComparer<long?>.Default.Equals(NumberOfChildren, other.NumberOfChildren)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(ChildrensNames, other.ChildrensNames)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(EmailAddress1, other.EmailAddress1)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(EmailAddress2, other.EmailAddress2)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(EmailAddress3, other.EmailAddress3)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Fax, other.Fax)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Pager, other.Pager)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(MobilePhone, other.MobilePhone)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Telephone1, other.Telephone1)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Telephone2, other.Telephone2)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Telephone3, other.Telephone3)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(CompanyPhone, other.CompanyPhone)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(CallbackPhone, other.CallbackPhone)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(FtpSiteUrl, other.FtpSiteUrl)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(WebSiteUrl, other.WebSiteUrl)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Description, other.Description)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Address1_AddressId, other.Address1_AddressId)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Address1_Name, other.Address1_Name)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Address1_Line1, other.Address1_Line1)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Address1_Line2, other.Address1_Line2)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Address1_Line3, other.Address1_Line3)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Address1_PostOfficeBox, other.Address1_PostOfficeBox)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Address1_City, other.Address1_City)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Address1_County, other.Address1_County)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Address1_StateOrProvince, other.Address1_StateOrProvince)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Address1_PostalCode, other.Address1_PostalCode)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Address1_Country, other.Address1_Country)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Address1_Telephone1, other.Address1_Telephone1)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Address1_Telephone2, other.Address1_Telephone2)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Address1_Telephone3, other.Address1_Telephone3)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Address1_Fax, other.Address1_Fax)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Address2_AddressId, other.Address2_AddressId)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Address2_Name, other.Address2_Name)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Address2_Line1, other.Address2_Line1)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Address2_Line2, other.Address2_Line2)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Address2_Line3, other.Address2_Line3)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Address2_PostOfficeBox, other.Address2_PostOfficeBox)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Address2_City, other.Address2_City)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Address2_County, other.Address2_County)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Address2_StateOrProvince, other.Address2_StateOrProvince)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Address2_PostalCode, other.Address2_PostalCode)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Address2_Country, other.Address2_Country)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Address2_Telephone1, other.Address2_Telephone1)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Address2_Telephone2, other.Address2_Telephone2)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Address2_Telephone3, other.Address2_Telephone3)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Address2_Fax, other.Address2_Fax)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Address3_AddressId, other.Address3_AddressId)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Address3_Name, other.Address3_Name)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Address3_Line1, other.Address3_Line1)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Address3_Line2, other.Address3_Line2)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Address3_Line3, other.Address3_Line3)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Address3_PostOfficeBox, other.Address3_PostOfficeBox)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Address3_City, other.Address3_City)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Address3_County, other.Address3_County)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Address3_StateOrProvince, other.Address3_StateOrProvince)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Address3_PostalCode, other.Address3_PostalCode)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Address3_Country, other.Address3_Country)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Address3_Telephone1, other.Address3_Telephone1)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Address3_Telephone2, other.Address3_Telephone2)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Address3_Telephone3, other.Address3_Telephone3)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Address3_Fax, other.Address3_Fax)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(ParentCustomer_Id, other.ParentCustomer_Id)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(ParentCustomer_Type, other.ParentCustomer_Type)
         && global::System.Collections.Generic.EqualityComparer<long?>.Default.Equals(Gender_Id, other.Gender_Id)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(Gender_Text, other.Gender_Text)
         && global::System.Collections.Generic.EqualityComparer<long?>.Default.Equals(MaritalStatus_Id, other.MaritalStatus_Id)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(MaritalStatus_Text, other.MaritalStatus_Text)
         && global::System.Collections.Generic.EqualityComparer<global::System.DateOnly?>.Default.Equals(BirthDate, other.BirthDate)
         && global::System.Collections.Generic.EqualityComparer<global::System.DateOnly?>.Default.Equals(Anniversary, other.Anniversary)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(GovernmentId, other.GovernmentId)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(EmployeeId, other.EmployeeId)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(AssistantName, other.AssistantName)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(AssistantPhone, other.AssistantPhone)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(ManagerName, other.ManagerName)
         && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(ManagerPhone, other.ManagerPhone)
      );

   /// <summary>
   /// Reports exactly this type. Under record equality the root record's Equals compares
   /// EqualityContract, so a ContactBaseJson never equals an instance of another type in the
   /// hierarchy whose shared properties happen to match.
   /// </summary>
   protected override global::System.Type EqualityContract
       => typeof(ContactBaseJson);

   /// <summary>
   /// An explicit parameterless constructor is needed because declaring the copy constructor below
   /// means C# supplies no default one. System.Text.Json, like object initializers, creates the
   /// instance through this constructor and then assigns the init properties.
   /// </summary>
   public ContactBaseJson()
   {
   }

   /// <summary>
   /// The copy constructor behind with-expressions: the record's Clone calls it, then the
   /// with-expression sets the changed properties on the copy. base(original) runs first and copies
   /// the base's state, then each property declared here is assigned from original. Strings and
   /// nullable value types are immutable, so sharing them between original and copy lets neither
   /// change the other.
   /// </summary>
   protected ContactBaseJson(ContactBaseJson original)
      : base(original)
   {
      // Assignments follow the order used by PrintMembers, GetHashCode and Equals. A property
      // added to the record must be added here too; otherwise a with-expression gives the copy
      // that property's default, null.
      JobTitle = original.JobTitle;
      FullName = original.FullName;
      Salutation = original.Salutation;
      FirstName = original.FirstName;
      LastName = original.LastName;
      MiddleName = original.MiddleName;
      NickName = original.NickName;
      Suffix = original.Suffix;
      SpousesName = original.SpousesName;
      // Assigning a long? copies its state, including an absent value. A null NumberOfChildren
      // stays null in the copy rather than becoming 0.
      NumberOfChildren = original.NumberOfChildren;
      ChildrensNames = original.ChildrensNames;
      EmailAddress1 = original.EmailAddress1;
      EmailAddress2 = original.EmailAddress2;
      EmailAddress3 = original.EmailAddress3;
      Fax = original.Fax;
      Pager = original.Pager;
      MobilePhone = original.MobilePhone;
      Telephone1 = original.Telephone1;
      Telephone2 = original.Telephone2;
      Telephone3 = original.Telephone3;
      CompanyPhone = original.CompanyPhone;
      CallbackPhone = original.CallbackPhone;
      FtpSiteUrl = original.FtpSiteUrl;
      WebSiteUrl = original.WebSiteUrl;
      Description = original.Description;
      // Address fields are copied block by block in declaration order, fifteen assignments per
      // block, mirroring the printing and equality lists.
      Address1_AddressId = original.Address1_AddressId;
      Address1_Name = original.Address1_Name;
      Address1_Line1 = original.Address1_Line1;
      Address1_Line2 = original.Address1_Line2;
      Address1_Line3 = original.Address1_Line3;
      Address1_PostOfficeBox = original.Address1_PostOfficeBox;
      Address1_City = original.Address1_City;
      Address1_County = original.Address1_County;
      Address1_StateOrProvince = original.Address1_StateOrProvince;
      Address1_PostalCode = original.Address1_PostalCode;
      Address1_Country = original.Address1_Country;
      Address1_Telephone1 = original.Address1_Telephone1;
      Address1_Telephone2 = original.Address1_Telephone2;
      Address1_Telephone3 = original.Address1_Telephone3;
      Address1_Fax = original.Address1_Fax;
      Address2_AddressId = original.Address2_AddressId;
      Address2_Name = original.Address2_Name;
      Address2_Line1 = original.Address2_Line1;
      Address2_Line2 = original.Address2_Line2;
      Address2_Line3 = original.Address2_Line3;
      Address2_PostOfficeBox = original.Address2_PostOfficeBox;
      Address2_City = original.Address2_City;
      Address2_County = original.Address2_County;
      Address2_StateOrProvince = original.Address2_StateOrProvince;
      Address2_PostalCode = original.Address2_PostalCode;
      Address2_Country = original.Address2_Country;
      Address2_Telephone1 = original.Address2_Telephone1;
      Address2_Telephone2 = original.Address2_Telephone2;
      Address2_Telephone3 = original.Address2_Telephone3;
      Address2_Fax = original.Address2_Fax;
      Address3_AddressId = original.Address3_AddressId;
      Address3_Name = original.Address3_Name;
      Address3_Line1 = original.Address3_Line1;
      Address3_Line2 = original.Address3_Line2;
      Address3_Line3 = original.Address3_Line3;
      Address3_PostOfficeBox = original.Address3_PostOfficeBox;
      Address3_City = original.Address3_City;
      Address3_County = original.Address3_County;
      Address3_StateOrProvince = original.Address3_StateOrProvince;
      Address3_PostalCode = original.Address3_PostalCode;
      Address3_Country = original.Address3_Country;
      Address3_Telephone1 = original.Address3_Telephone1;
      Address3_Telephone2 = original.Address3_Telephone2;
      Address3_Telephone3 = original.Address3_Telephone3;
      Address3_Fax = original.Address3_Fax;
      // The lookup pair is copied as two separate properties. A with-expression that changes only
      // ParentCustomer_Id keeps the old ParentCustomer_Type, so moving the parent to a row in
      // another table requires setting both.
      ParentCustomer_Id = original.ParentCustomer_Id;
      ParentCustomer_Type = original.ParentCustomer_Type;
      // Option codes and labels are likewise copied separately. A with-expression that sets
      // Gender_Id alone keeps the old Gender_Text, which may then describe a different code.
      Gender_Id = original.Gender_Id;
      Gender_Text = original.Gender_Text;
      MaritalStatus_Id = original.MaritalStatus_Id;
      MaritalStatus_Text = original.MaritalStatus_Text;
      BirthDate = original.BirthDate;
      Anniversary = original.Anniversary;
      GovernmentId = original.GovernmentId;
      EmployeeId = original.EmployeeId;
      // The assistant and manager fields end the copy. ManagerPhone is last in all four member
      // lists, so a new final property belongs after it in each.
      AssistantName = original.AssistantName;
      AssistantPhone = original.AssistantPhone;
      ManagerName = original.ManagerName;
      ManagerPhone = original.ManagerPhone;
   }
   #endregion Equality
   #endregion Generate
}
