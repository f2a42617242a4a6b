using CYNOVIA.Clio.Http.Serialization;

namespace CYNOVIA.Clio.Entities.Json;

/// <summary>
/// A Clio contact: a person or a company, with its addresses, numbers and custom field values.
/// </summary>
public record ContactJson : JsonBase<long, ContactJson>, IHasCustomFieldValues
{
	public ContactType Type { get; init; }

	public string? Name { get; init; }

	public string? Prefix { get; init; }

	public string? First_Name { get; init; }

	public string? Middle_Name { get; init; }

	public string? Last_Name { get; init; }

	public string? Title { get; init; }

	public string? Initials { get; init; }

	public string? Primary_Email_Address { get; init; }

	public DateOnly? Date_Of_Birth { get; init; }

	public string? Ledes_Client_Id { get; init; }

	public string? Sales_Tax_Number { get; init; }

	/// <summary>The Clio Connect user of the contact, if any.</summary>
	public long? Client_Connect_User_Id { get; init; }

	/// <summary>The company a person works for.</summary>
	public IdReferenceJson<long, ContactJson>? Company { get; init; }

	/// <summary>The contact's root document folder.</summary>
	public IdReferenceJson<long, FolderJson>? Folder { get; init; }

	public ImmutableArray<IdReferenceJson<string, TagJson>>? Tags { get; init; }

	public ImmutableArray<PostalAddressJson>? Addresses { get; init; }

	public ImmutableArray<PhoneNumberJson>? Phone_Numbers { get; init; }

	public ImmutableArray<EmailAddressJson>? Email_Addresses { get; init; }

	public ImmutableArray<WebsiteJson>? Web_Sites { get; init; }

	public ImmutableArray<InstantMessengerJson>? Instant_Messengers { get; init; }

	public ImmutableArray<NotificationMethodJson>? Notification_Methods { get; init; }

	/// <summary>
	/// Keyed by the custom field (definition) id; empty when the JSON has none.
	/// </summary>
	[JsonConverter(typeof(CustomFieldValuesConverter))]
	public ImmutableDictionary<long, CustomFieldValueJson> Custom_Field_Values { get; init; } = ImmutableDictionary<long, CustomFieldValueJson>.Empty;

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Type.Add(Type)
			.Data.Add(Name);
}
