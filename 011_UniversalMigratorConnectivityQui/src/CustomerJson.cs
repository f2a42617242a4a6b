/*
 * Maps one customer object from the accounting service's JSON to and from .NET through
 * System.Text.Json attributes. Each property binds to a JSON key through JsonPropertyName.
 * Reference fields stay nested as RefJson and addresses as PostalAddressJson, while email, phone
 * and web fields are turned into plain strings by the converters named on them. Every property is
 * init-only, so values are set only by the deserializer or an object initializer. The two
 * overrides add this record's data to the debugger display and to the record's generated ToString
 * output.
 */
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks
{
   /// <summary>
   /// Because every property is init-only, a changed copy has to be made with a with-expression.
   /// The PrintMembers override below must list any property that is added here.
   /// </summary>
   public record CustomerJson : JsonBase
   {
      // "CurrencyRef": {
      // "value": "USD",
      // "name": "United States Dollar"
      // },
      [JsonPropertyName ( "ARAccountRef" )]
      public RefJson ArAccountId
      {
         // Each Ref key binds to a nested RefJson object and not to a bare id, even though the
         // property name ends in Id.
         init;
         get;
      }

      [JsonPropertyName ( "CurrencyRef" )]
      public RefJson CurrencyId
      {
         init;
         get;
      }

      [JsonPropertyName ( "CustomerTypeRef" )]
      public RefJson CustomerTypeId
      {
         init;
         get;
      }

      [JsonPropertyName ( "DefaultTaxCodeRef" )]
      public RefJson DefaultTaxCodeId
      {
         init;
         get;
      }

      [JsonPropertyName ( "ParentRef" )]
      public RefJson ParentId
      {
         init;
         get;
      }

      [JsonPropertyName ( "PaymentMethodRef" )]
      public RefJson PaymentMethodId
      {
         init;
         get;
      }

      [JsonPropertyName ( "SalesTermRef" )]
      public RefJson SalesTermId
      {
         init;
         get;
      }

      /// <summary>
      /// "DisplayName": string, //Required
      /// </summary>
      [JsonPropertyName ( "DisplayName" )]
      public string Name_Display
      {
         init;
         get;
      }

      /// <summary>
      /// "Title": string, //max length 16
      /// </summary>
      [JsonPropertyName ( "Title" )]
      public string Name_Title
      {
         init;
         get;
      }

      /// <summary>
      /// "GivenName": string, //max length 25, Bit35: First Name
      /// </summary>
      [JsonPropertyName ( "GivenName" )]
      public string Name_First
      {
         init;
         get;
      }

      /// <summary>
      /// "MiddleName": string, //max length 25
      /// </summary>
      [JsonPropertyName ( "MiddleName" )]
      public string Name_Middle
      {
         init;
         get;
      }

      /// <summary>
      /// "FamilyName": string, //max length 25
      /// </summary>
      [JsonPropertyName ( "FamilyName" )]
      public string Name_Last
      {
         init;
         get;
      }

      /// <summary>
      /// "Suffix": string, //max length 10
      /// </summary>
      [JsonPropertyName ( "Suffix" )]
      public string Name_Suffix
      {
         init;
         get;
      }

      /// <summary>
      /// "CompanyName": string, //max length 50
      /// </summary>
      [JsonPropertyName ( "CompanyName" )]
      public string Name_Company
      {
         init;
         get;
      }

      /// <summary>
      /// "PrintOnCheckName": string //max length 110
      /// </summary>
      [JsonPropertyName ( "PrintOnCheckName" )]
      public string Name_OnCheck
      {
         init;
         get;
      }

      /// <summary>
      /// "FullyQualifiedName": string, //name of Customer object with any parents in colon (:) separated, full path
      /// </summary>
      [JsonPropertyName ( "FullyQualifiedName" )]
      public string Name_FullyQualified
      {
         init;
         get;
      }

      [JsonPropertyName ( "Notes" )]
      public string Notes
      {
         init;
         get;
      }

      /// <summary>
      /// The named converter reads and writes this property in place of the serializer's default
      /// string handling. The JSON value is therefore an email object, while the .NET value is a
      /// string.
      /// </summary>
      [JsonPropertyName ( "PrimaryEmailAddr" )]
      [JsonConverter ( typeof ( EmailAddressJsonToStringConverter ) )]
      public string Email_Primary
      {
         init;
         get;
      }

      /// <summary>
      /// The same phone converter is used by all four phone properties (primary, alternate, fax and
      /// mobile), so a change to that converter affects all of them.
      /// </summary>
      [JsonPropertyName ( "PrimaryPhone" )]
      [JsonConverter ( typeof ( PhoneNumberJsonToStringConverter ) )]
      public string Phone_Primary
      {
         init;
         get;
      }

      [JsonPropertyName ( "AlternatePhone" )]
      [JsonConverter ( typeof ( PhoneNumberJsonToStringConverter ) )]
      public string Phone_Secondary
      {
         init;
         get;
      }

      [JsonPropertyName ( "Fax" )]
      [JsonConverter ( typeof ( PhoneNumberJsonToStringConverter ) )]
      public string Phone_Fax
      {
         init;
         get;
      }

      [JsonPropertyName ( "Mobile" )]
      [JsonConverter ( typeof ( PhoneNumberJsonToStringConverter ) )]
      public string Phone_Mobile
      {
         init;
         get;
      }

      /// <summary>
      /// Unlike email, phone and web, the billing and shipping addresses are not flattened and stay
      /// as nested PostalAddressJson objects.
      /// </summary>
      [JsonPropertyName ( "BillAddr" )]
      public PostalAddressJson Address_Billing
      {
         init;
         get;
      }

      [JsonPropertyName ( "ShipAddr" )]
      public PostalAddressJson Address_Shipping
      {
         init;
         get;
      }

      /// <summary>
      /// The web address is flattened to a string by its own converter, in the same way as email
      /// and phone.
      /// </summary>
      [JsonPropertyName ( "WebAddr" )]
      [JsonConverter ( typeof ( WebAddressJsonToStringConverter ) )]
      public string WebAddress
      {
         init;
         get;
      }

      /// <summary>
      /// The non-nullable bools cannot tell a missing key from an explicit false. When Active, Job,
      /// IsProject or Taxable is absent, the property stays false.
      /// </summary>
      [JsonPropertyName ( "Active" )]
      public bool IsActive
      {
         init;
         get;
      }

      [JsonPropertyName ( "Job" )]
      public bool IsJob
      {
         init;
         get;
      }

      [JsonPropertyName ( "IsProject" )]
      public bool IsProject
      {
         init;
         get;
      }

      [JsonPropertyName ( "Taxable" )]
      public bool IsTaxable
      {
         init;
         get;
      }

      [JsonPropertyName ( "BusinessNumber" )]
      public string Identifier_Business
      {
         init;
         get;
      }

      [JsonPropertyName ( "PrimaryTaxIdentifier" )]
      public string Identifier_Tax_Primary
      {
         init;
         get;
      }

      [JsonPropertyName ( "SecondaryTaxIdentifier" )]
      public string Identifier_Tax_Secondary
      {
         init;
         get;
      }

      [JsonPropertyName ( "ResaleNum" )]
      public string ResaleNum
      {
         init;
         get;
      }

      /// <summary>
      /// Because the enum is nullable, a missing key leaves it null and not at the enum's zero
      /// member.
      /// </summary>
      [JsonPropertyName ( "PreferredDeliveryMethod" )]
      public PreferredDeliveryMethod? PreferredDeliveryMethod
      {
         init;
         get;
      }

      [JsonPropertyName ( "GSTIN" )]
      public string? GSTIN
      {
         init;
         get;
      }

      [JsonPropertyName ( "GSTRegistrationType" )]
      public string? GSTRegistrationType
      {
         init;
         get;
      }

      /// <summary>
      /// Like the other bools, this stays false when the key is missing from the JSON.
      /// </summary>
      [JsonPropertyName ( "BillWithParent" )]
      public bool BillWithParent
      {
         init;
         get;
      }

      /// <summary>
      /// "Balance": decimal,
      /// </summary>
      [JsonPropertyName ( "Balance" )]
      public decimal Balance
      {
         // When the key is absent, the value is 0 and not null. A zero balance and a missing
         // balance look the same.
         init;
         get;
      }

      /// <summary>
      /// "BalanceWithJobs": decimal,
      /// </summary>
      [JsonPropertyName ( "BalanceWithJobs" )]
      public decimal Balance_IncludingJobs
      {
         init;
         get;
      }

      /// <summary>
      /// The serializer's default DateTimeOffset reader expects an ISO 8601 string. If the key is
      /// absent, the value is default(DateTimeOffset), which is DateTimeOffset.MinValue.
      /// </summary>
      [JsonPropertyName ( "OpenBalanceDate" )]
      public DateTimeOffset Balance_OpenDate
      {
         init;
         get;
      }

      [JsonPropertyName ( "Source" )]
      public string Source
      {
         init;
         get;
      }

      // "TaxExemptionReasonId": integer
      [JsonPropertyName ( "TaxExemptionReasonId" )]
      public TaxExemptionReason? TaxExemptionReason
      {
         init;
         get;
      }

      /// <summary>
      /// The base builder is filled first, then the display name is added to its Data. The result
      /// is returned so that a derived record can chain its own additions in the same way.
      /// </summary>
      public override DisplayBuilder GetDebuggerDisplayBuilder ( DisplayBuilder Builder )
      {
         return base
            .GetDebuggerDisplayBuilder ( Builder )
            .Data.Add ( Name_Display );
      }

      /// <summary>
      /// A record's generated ToString calls PrintMembers, so this override replaces the member
      /// list the compiler would generate. A true result from the base means it wrote members, so
      /// the separator made from TextHelper.Comma and TextHelper.Space is added before this
      /// record's first member. If the base wrote nothing, no leading separator is added.
      /// </summary>
      protected override bool PrintMembers ( StringBuilder builder )
      {
         if ( base.PrintMembers ( builder ) )
         {
            builder.Append ( TextHelper.Comma + TextHelper.Space );
         }

         // The first entry has no leading comma because the separator above already covers it, and
         // every later entry starts with ", ". A null reference or string shows as empty text
         // after the equals sign, for example "Notes = , Email_Primary = x".
         builder.Append ( $"ArAccountId = {ArAccountId}" );
         builder.Append ( $", CurrencyId = {CurrencyId}" );
         builder.Append ( $", CustomerTypeId = {CustomerTypeId}" );
         builder.Append ( $", DefaultTaxCodeId = {DefaultTaxCodeId}" );
         builder.Append ( $", ParentId = {ParentId}" );
         builder.Append ( $", PaymentMethodId = {PaymentMethodId}" );
         builder.Append ( $", SalesTermId = {SalesTermId}" );
         builder.Append ( $", Name_Display = {Name_Display}" );
         builder.Append ( $", Name_Title = {Name_Title}" );
         builder.Append ( $", Name_First = {Name_First}" );
         builder.Append ( $", Name_Middle = {Name_Middle}" );
         builder.Append ( $", Name_Last = {Name_Last}" );
         builder.Append ( $", Name_Suffix = {Name_Suffix}" );
         builder.Append ( $", Name_Company = {Name_Company}" );
         builder.Append ( $", Name_OnCheck = {Name_OnCheck}" );
         builder.Append ( $", Name_FullyQualified = {Name_FullyQualified}" );
         builder.Append ( $", Notes = {Notes}" );
         builder.Append ( $", Email_Primary = {Email_Primary}" );
         builder.Append ( $", Phone_Primary = {Phone_Primary}" );
         builder.Append ( $", Phone_Secondary = {Phone_Secondary}" );
         builder.Append ( $", Phone_Fax = {Phone_Fax}" );
         builder.Append ( $", Phone_Mobile = {Phone_Mobile}" );
         // The address values are formatted by PostalAddressJson's own ToString, so their text
         // depends on that type.
         builder.Append ( $", Address_Billing = {Address_Billing}" );
         builder.Append ( $", Address_Shipping = {Address_Shipping}" );
         builder.Append ( $", WebAddress = {WebAddress}" );
         builder.Append ( $", IsActive = {IsActive}" );
         builder.Append ( $", IsJob = {IsJob}" );
         builder.Append ( $", IsProject = {IsProject}" );
         builder.Append ( $", IsTaxable = {IsTaxable}" );
         builder.Append ( $", Identifier_Business = {Identifier_Business}" );
         builder.Append ( $", Identifier_Tax_Primary = {Identifier_Tax_Primary}" );
         builder.Append ( $", Identifier_Tax_Secondary = {Identifier_Tax_Secondary}" );
         builder.Append ( $", ResaleNum = {ResaleNum}" );
         builder.Append ( $", PreferredDeliveryMethod = {PreferredDeliveryMethod}" );
         builder.Append ( $", GSTIN = {GSTIN}" );
         builder.Append ( $", GSTRegistrationType = {GSTRegistrationType}" );
         builder.Append ( $", BillWithParent = {BillWithParent}" );
         builder.Append ( $", Balance = {Balance}" );
         builder.Append ( $", Balance_IncludingJobs = {Balance_IncludingJobs}" );
         // The date uses the current culture's default DateTimeOffset format, so this output can
         // differ between machines.
         builder.Append ( $", Balance_OpenDate = {Balance_OpenDate}" );
         builder.Append ( $", Source = {Source}" );
         builder.Append ( $", TaxExemptionReason = {TaxExemptionReason}" );
         // This always returns true because members were always written. A record derived from
         // this one can then rely on the result to add its own separator.
         return true;
      }
   }
}
