/*
 * Defines two immutable records for contact data: a contact item and a mailing address. Both keep
 * every value in a readonly field that only an init accessor writes, so instances are fixed after
 * initialization and compare by value through record equality. The contact item holds typed
 * person, group and company parts alongside several members typed as object. The address carries
 * optional detailed-street and PO-box parts. Only the address overrides the debugger display, so
 * the contact item shows just what the base record provides.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Pelvato
{
	#pragma warning disable CA1707

	/// <summary>
	/// Pelvato JSON: <c>ContactItem</c> .
	/// </summary>
	public record ContactItemJson : JsonRecord<string>, IEquatable<ContactItemJson>
	{
		readonly string jsonType;
		/// <summary>
		/// Typed as object, so any assigned value is kept without a fixed shape. Code reading Tags,
		/// Organisation, Partnership, SoleProprietor, Trust, Source, ImportId or ExternalSystemId
		/// must check the runtime type before use.
		/// </summary>
		readonly object tags;
		readonly string entityName;
		/// <summary>
		/// Person, group and company each have their own record type, while the other entity kinds
		/// below stay plain objects.
		/// </summary>
		readonly ContactItemJsonPerson person;
		readonly ContactItemJsonGroup groupOfPeople;
		readonly object organisation;
		readonly ContactItemJsonCompany company;
		readonly object partnership;
		readonly object soleProprietor;
		readonly object trust;
		readonly object source;
		readonly bool removed;
		readonly object importId;
		readonly object externalSystemId;
		readonly string versionId;
		/// <summary>
		/// Maps the JSON member named $type onto JsonType when System.Text.Json reads or writes
		/// this record.
		/// </summary>
		[JsonPropertyName("$type")]
		public string JsonType { get => jsonType; init => jsonType = (value); }
		public object Tags { get => tags; init => tags = (value); }
		public string EntityName { get => entityName; init => entityName = (value); }
		public ContactItemJsonPerson Person { get => person; init => person = (value); }
		public ContactItemJsonGroup GroupOfPeople { get => groupOfPeople; init => groupOfPeople = (value); }
		public object Organisation { get => organisation; init => organisation = (value); }
		public ContactItemJsonCompany Company { get => company; init => company = (value); }
		public object Partnership { get => partnership; init => partnership = (value); }
		public object SoleProprietor { get => soleProprietor; init => soleProprietor = (value); }
		public object Trust { get => trust; init => trust = (value); }
		public object Source { get => source; init => source = (value); }
		public bool Removed { get => removed; init => removed = (value); }
		public object ImportId { get => importId; init => importId = (value); }
		public object ExternalSystemId { get => externalSystemId; init => externalSystemId = (value); }
		public string VersionId { get => versionId; init => versionId = (value); }


		/// <summary>
		/// Initializes a new instance of the <see cref = "ContactItemJson" /> class.
		/// </summary>
		public ContactItemJson()
		{
		}

	}

	/// <summary>
	/// Pelvato JSON: <c>MailingAddress</c> .
	/// </summary>
	public record ContactItemJsonMailingAddress : JsonRecord, IEquatable<ContactItemJsonMailingAddress>
	{
		readonly string jsonType;
		readonly string specialInstructions;
		readonly string addressLine1;
		readonly string addressLine2;
		readonly string locality;
		readonly string city;
		readonly string state;
		readonly string zipCode;
		readonly string county;
		readonly string country;
		/// <summary>
		/// Besides the flat line, city and postcode fields, an address can also carry a structured
		/// street form and a PO-box form. Nothing here requires these to agree or limits which of
		/// them are set.
		/// </summary>
		readonly ContactItemJsonMailingAddressDetail detailedStreetAddress;
		readonly ContactItemJsonMailingAddressPoBox poBoxAddress;
		[JsonPropertyName("$type")]
		public string JsonType { get => jsonType; init => jsonType = (value); }
		public string SpecialInstructions { get => specialInstructions; init => specialInstructions = (value); }
		public string AddressLine1 { get => addressLine1; init => addressLine1 = (value); }
		public string AddressLine2 { get => addressLine2; init => addressLine2 = (value); }
		public string Locality { get => locality; init => locality = (value); }
		public string City { get => city; init => city = (value); }
		public string State { get => state; init => state = (value); }
		public string ZipCode { get => zipCode; init => zipCode = (value); }
		public string County { get => county; init => county = (value); }
		public string Country { get => country; init => country = (value); }
		public ContactItemJsonMailingAddressDetail DetailedStreetAddress { get => detailedStreetAddress; init => detailedStreetAddress = (value); }
		public ContactItemJsonMailingAddressPoBox POBoxAddress { get => poBoxAddress; init => poBoxAddress = (value); }

		/// <summary>
		/// Adds only AddressLine1 to the base display's Data section, so the other address parts do
		/// not appear in the debugger summary.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return
				base.GetDebuggerDisplayBuilder(Builder).
				Data.Add(AddressLine1);
		}


		/// <summary>
		/// Initializes a new instance of the <see cref = "ContactItemJsonMailingAddress" /> class.
		/// </summary>
		public ContactItemJsonMailingAddress()
		{
		}

	}
}
