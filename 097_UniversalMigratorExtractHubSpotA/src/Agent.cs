/*
 * Static helpers that HubSpot extraction agents use while mapping records. The id helpers combine
 * an ExtractPrefixIds value with a raw id through Frame.PrefixId. Every string read goes through
 * GetProperty, which falls back to DefaultValues.None when the dictionary or key is missing. The
 * contact helpers read one property and, if it has a value, build a frame parented to the contact.
 * They return what FrameExtensions.CreateIfValid gives for that frame, and null when nothing was
 * read.
 */
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.HubSpot;
using UniversalMigrator.Storage;
using CustomObjectJson=UniversalMigrator.Connectivity.HubSpot.CustomObjectJson;


namespace UniversalMigrator.Extract.HubSpot.Agents;


/// <summary>
/// The class adds no instance members. Derived agents call the static helpers below to build ids,
/// read properties and create address and category frames.
/// </summary>
internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
	where TOptions : class
{
	/// <summary>
	/// Uses the shared ConfiguredJsonSerializers.Default instance, so every agent serializes
	/// content with the same settings.
	/// </summary>
	protected static string Serialize<T>(
		T Content )
	{
		var Result = ConfiguredJsonSerializers.Default.Serialize( Content );

		return Result;
	}

	/// <summary>
	/// The activity id helpers (call through ticket) accept extra parts in Additional, which
	/// Frame.PrefixId combines with the prefix and Id. Called with no extra arguments, Additional
	/// is an empty array.
	/// </summary>
	public static string GetCallId(
		string Id,
		params string[] Additional )
	{
		var Result = Frame.PrefixId( ExtractPrefixIds.Call, Id, Additional );

		return Result;
	}

	public static string GetCommunicationId(
		string Id,
		params string[] Additional )
	{
		var Result = Frame.PrefixId( ExtractPrefixIds.Communication, Id, Additional );

		return Result;
	}

	public static string GetEmailId(
		string Id,
		params string[] Additional )
	{
		var Result = Frame.PrefixId( ExtractPrefixIds.Email, Id, Additional );

		return Result;
	}

	public static string GetMeetingId(
		string Id,
		params string[] Additional )
	{
		var Result = Frame.PrefixId( ExtractPrefixIds.Meeting, Id, Additional );

		return Result;
	}

	public static string GetNoteId(
		string Id,
		params string[] Additional )
	{
		var Result = Frame.PrefixId( ExtractPrefixIds.Note, Id, Additional );

		return Result;
	}

	public static string GetPostalMailId(
		string Id,
		params string[] Additional )
	{
		var Result = Frame.PrefixId( ExtractPrefixIds.PostalMail, Id, Additional );

		return Result;
	}

	public static string GetTaskEntryId(
		string Id,
		params string[] Additional )
	{
		var Result = Frame.PrefixId( ExtractPrefixIds.Task, Id, Additional );

		return Result;
	}

	public static string GetTicketId(
		string Id,
		params string[] Additional )
	{
		var Result = Frame.PrefixId( ExtractPrefixIds.Ticket, Id, Additional );

		return Result;
	}


	/// <summary>
	/// The entity id helpers from here on (company, person, deal, deal type, deal stage, user,
	/// owner) take a single Id and pass no additional parts.
	/// </summary>
	public static string GetCompanyId(
		string Id )
	{
		var Result = Frame.PrefixId( ExtractPrefixIds.Company, Id );

		return Result;
	}

	public static string GetPersonId(
		string Id )
	{
		var Result = Frame.PrefixId( ExtractPrefixIds.Person, Id );

		return Result;
	}

	public static string GetDealId(
		string Id )
	{
		var Result = Frame.PrefixId( ExtractPrefixIds.Deal, Id );

		return Result;
	}

	public static string GetDealTypeId(
		string Id )
	{
		var Result = Frame.PrefixId( ExtractPrefixIds.DealType, Id );

		return Result;
	}

	public static string GetDealStageId(
		string Id )
	{
		var Result = Frame.PrefixId( ExtractPrefixIds.DealStage, Id );

		return Result;
	}

	public static string GetUserId(
		string Id )
	{
		var Result = Frame.PrefixId( ExtractPrefixIds.User, Id );

		return Result;
	}

	/// <summary>
	/// A string argument selects this overload. The CustomObjectJson overload further down reads
	/// the owner id from a record's properties and then calls this one.
	/// </summary>
	public static string GetOwnerId(
		string Id )
	{
		var Result = Frame.PrefixId( ExtractPrefixIds.Owner, Id );

		return Result;
	}


	/// <summary>
	/// The primary phone is flagged IsPrimary with location Work. The cell variant is non-primary
	/// with Mobile and the WhatsApp variant is non-primary with Personal. All three use kind Phone.
	/// </summary>
	public static Frame<PhoneAddressPacket>? Contact_Phone_Primary(
		string ContactId,
		System.Collections.Immutable.ImmutableDictionary<string, string> Properties )
	{
		var Result = Contact_Phone(
			ContactId,
			Properties,
			CustomProperties.Contact_Phone_Primary,
			true,
			AddressPacketLocation.Work,
			PhoneAddressPacketKind.Phone );

		return Result;
	}

	public static Frame<PhoneAddressPacket>? Contact_Phone_Cell(
		string ContactId,
		System.Collections.Immutable.ImmutableDictionary<string, string> Properties )
	{
		var Result = Contact_Phone(
			ContactId,
			Properties,
			CustomProperties.Contact_Phone_Cell,
			false,
			AddressPacketLocation.Mobile,
			PhoneAddressPacketKind.Phone );

		return Result;
	}

	public static Frame<PhoneAddressPacket>? Contact_Phone_WhatsApp(
		string ContactId,
		System.Collections.Immutable.ImmutableDictionary<string, string> Properties )
	{
		var Result = Contact_Phone(
			ContactId,
			Properties,
			CustomProperties.Contact_Phone_WhatsApp,
			false,
			AddressPacketLocation.Personal,
			PhoneAddressPacketKind.Phone );

		return Result;
	}

	/// <summary>
	/// Shared builder for the single-field phone helpers. Field names both the property to read and
	/// the Subject of the packet.
	/// </summary>
	public static Frame<PhoneAddressPacket>? Contact_Phone(
		string ContactId,
		System.Collections.Immutable.ImmutableDictionary<string, string> Properties,
		string Field,
		bool Primary,
		AddressPacketLocation Location,
		PhoneAddressPacketKind Kind )
	{
		Frame<PhoneAddressPacket>? Result = default;

		var PhoneNumber = GetProperty( Properties, Field );

		// Only a non-null value from GetProperty produces a frame. Otherwise Result stays at its
		// default of null.
		if( PhoneNumber != null )
		{
			// The Id comes from Frame.AggregateId over the contact id and the field name, and
			// Parent points back to the contact.
			var PhoneNumberPacket = new Frame<PhoneAddressPacket>
				{
					Original =
						{
							Id = Frame.AggregateId(
								ContactId,
								Field ?? DefaultValues.None
								),
							Kind = Kind,
							Subject = Field ?? DefaultValues.None,
							Location = Location,
							IsPrimary = Primary,
							PhoneNumber = PhoneNumber,
							Parent = PolymorphicIds.FromContact( ContactId )
						}
				};

			// The method returns whatever CreateIfValid yields for the built frame.
			Result = FrameExtensions.CreateIfValid( PhoneNumberPacket );
		}

		return Result;
	}


	/// <summary>
	/// The first website is marked primary and located at Work.
	/// </summary>
	public static Frame<WebAddressPacket>? Contact_Web_Website1(
		string ContactId,
		System.Collections.Immutable.ImmutableDictionary<string, string> Properties )
	{
		var Result = Contact_Website(
			ContactId,
			Properties,
			CustomProperties.Contact_Web_Website1,
			true,
			AddressPacketLocation.Work );

		return Result;
	}

	/// <summary>
	/// Reads CustomProperties.Company_Web_LinkedIn through Contact_Website. The result is a
	/// non-primary Personal web address whose parent is the contact id passed in.
	/// </summary>
	public static Frame<WebAddressPacket>? Company_Web_LinkedIn(
		string ContactId,
		System.Collections.Immutable.ImmutableDictionary<string, string> Properties )
	{
		var Result = Contact_Website(
			ContactId,
			Properties,
			CustomProperties.Company_Web_LinkedIn,
			false,
			AddressPacketLocation.Personal );

		return Result;
	}

	/// <summary>
	/// Follows the same pattern as Contact_Phone, but the value goes into Value and no Kind is set.
	/// </summary>
	public static Frame<WebAddressPacket>? Contact_Website(
		string ContactId,
		System.Collections.Immutable.ImmutableDictionary<string, string> Properties,
		string Field,
		bool Primary,
		AddressPacketLocation Location )
	{
		Frame<WebAddressPacket>? Result = default;

		var Website = GetProperty( Properties, Field );

		if( Website != null )
		{
			var WebAddressPacket = new Frame<WebAddressPacket>
				{
					Original =
						{
							Id = Frame.AggregateId(
								ContactId,
								Field ?? DefaultValues.None
								),
							Subject = Field ?? DefaultValues.None,
							Location = Location,
							IsPrimary = Primary,
							Value = Website,
							Parent = PolymorphicIds.FromContact( ContactId )
						}
				};

			Result = FrameExtensions.CreateIfValid( WebAddressPacket );
		}

		return Result;
	}


	/// <summary>
	/// The first email is marked non-primary with location Personal.
	/// </summary>
	public static Frame<EmailAddressPacket>? Contact_Email_Email1(
		string ContactId,
		System.Collections.Immutable.ImmutableDictionary<string, string> Properties )
	{
		var Result = Contact_Email(
			ContactId,
			Properties,
			CustomProperties.Contact_Email_Email1,
			false,
			AddressPacketLocation.Personal );

		return Result;
	}

	/// <summary>
	/// Follows the same pattern as Contact_Website, storing the email text in Value of an
	/// EmailAddressPacket.
	/// </summary>
	public static Frame<EmailAddressPacket>? Contact_Email(
		string ContactId,
		System.Collections.Immutable.ImmutableDictionary<string, string> Properties,
		string Field,
		bool Primary,
		AddressPacketLocation Location )
	{
		Frame<EmailAddressPacket>? Result = default;

		var Email = GetProperty( Properties, Field );

		if( Email != null )
		{
			var WebAddressPacket = new Frame<EmailAddressPacket>
				{
					Original =
						{
							Id = Frame.AggregateId(
								ContactId,
								Field ?? DefaultValues.None
								),
							Subject = Field ?? DefaultValues.None,
							Location = Location,
							IsPrimary = Primary,
							Value = Email,
							Parent = PolymorphicIds.FromContact( ContactId )
						}
				};

			Result = FrameExtensions.CreateIfValid( WebAddressPacket );
		}

		return Result;
	}


	/// <summary>
	/// Twitter is the primary social address, Personal, and its platform is
	/// SocialPackets.TwitterPlatform.
	/// </summary>
	public static Frame<SocialAddressPacket>? Contact_Social_Twitter(
		string ContactId,
		System.Collections.Immutable.ImmutableDictionary<string, string> Properties )
	{
		var Result = Contact_Social(
			ContactId,
			Properties,
			CustomProperties.Contact_Social_Twitter,
			SocialPackets.TwitterPlatform,
			true,
			AddressPacketLocation.Personal );

		return Result;
	}

	/// <summary>
	/// The property value becomes the Alias, and the caller supplies the Platform.
	/// </summary>
	public static Frame<SocialAddressPacket>? Contact_Social(
		string ContactId,
		System.Collections.Immutable.ImmutableDictionary<string, string> Properties,
		string Field,
		string Platform,
		bool Primary,
		AddressPacketLocation Location )
	{
		Frame<SocialAddressPacket>? Result = default;

		var Alias = GetProperty( Properties, Field );

		if( Alias != null )
		{
			var WebAddressPacket = new Frame<SocialAddressPacket>
				{
					Original =
						{
							Id = Frame.AggregateId(
								ContactId,
								Field ?? DefaultValues.None
								),
							Subject = Field ?? DefaultValues.None,
							Location = Location,
							IsPrimary = Primary,
							Alias = Alias,
							Platform = Platform,
							Parent = PolymorphicIds.FromContact( ContactId )
						}
				};

			Result = FrameExtensions.CreateIfValid( WebAddressPacket );
		}

		return Result;
	}


	/// <summary>
	/// A null Properties dictionary returns null. Otherwise the frame is always built, even if
	/// every address lookup falls back, and CreateIfValid decides the outcome. The Id is the
	/// contact id itself, not an aggregated id.
	/// </summary>
	public static Frame<PostalAddressPacket>? Contact_PostalAddress1(
		string ContactId,
		System.Collections.Immutable.ImmutableDictionary<string, string>? Properties )
	{
		Frame<PostalAddressPacket>? Result = default;

		if( Properties != null )
		{
			var AddressPacket = new Frame<PostalAddressPacket>
				{
					Original =
						{
							Id = ContactId,
							City = GetProperty( Properties, CustomProperties.Contact_Address_City ),
							Region = GetProperty( Properties, CustomProperties.Contact_Address_Region ),
							PostalCode = GetProperty( Properties, CustomProperties.Contact_Address_PostalCode ),
							Country = GetProperty( Properties, CustomProperties.Contact_Address_Country )
						}
				};

			// Parent is set on the built frame before WithStreets runs.
			AddressPacket.Original.Parent = PolymorphicIds.FromContact( ContactId );
			// Passes Line1 then Line2 as the street list. The returned frame replaces
			// AddressPacket, so CreateIfValid sees the streets.
			AddressPacket = PostalAddressPackets.WithStreets(
				AddressPacket,
				[
					GetProperty( Properties, CustomProperties.Contact_Address_Line1 ),
					GetProperty( Properties, CustomProperties.Contact_Address_Line2 )
				] );

			Result = FrameExtensions.CreateIfValid( AddressPacket );
		}

		return Result;
	}


	/// <summary>
	/// Unlike the other helpers, this reads PropertyName directly with a default fallback instead
	/// of going through GetProperty. Only a non-null value builds a frame. That frame links the
	/// contact, as a ContactPacket participant, to a category whose id comes from the property name
	/// and value.
	/// </summary>
	public static Frame<ContactCategoryParticipatingEntityPacket>? Contact_ContactCategoryParticipatingContacts(
		string ContactId,
		System.Collections.Immutable.ImmutableDictionary<string, string> Properties,
		string PropertyName )
	{
		Frame<ContactCategoryParticipatingEntityPacket>? Result = default;

		var PropertyValue = Properties.TryGetValue(
			PropertyName,
			default );

		if( PropertyValue != null )
		{
			var ContactCategoryParticipatingEntityPacket = new Frame<ContactCategoryParticipatingEntityPacket>
				{
					Original =
						{
							Id = ContactId,
							ContactCategory =
								{
									Id = GetContactCategoryId( PropertyName, PropertyValue )
								},
							Participant =
								{
									Type = MigrationDbContextTables.ContactPacket,
									Id = ContactId
								}
						}
				};

			Result = FrameExtensions.CreateIfValid( ContactCategoryParticipatingEntityPacket );
		}

		return Result;
	}


	/// <summary>
	/// Parses the trimmed property string into a DateTimeOffset. The result is null when the parse
	/// chain yields no value.
	/// </summary>
	public static DateTimeOffset? GetDateTimeOffset(
		CustomObjectJson? Input,
		string Name )
	{
		var Result = GetString( Input, Name ).Parse().AsDateTimeOffset().TryGetValue();

		return Result;
	}

	/// <summary>
	/// The category id uses the HubSpot property name as its prefix instead of an ExtractPrefixIds
	/// value, so each property and value pair gets its own category id.
	/// </summary>
	public static string GetContactCategoryId(
		string PropertyName,
		string PropertyValue )
	{
		var Result = Frame.PrefixId( PropertyName, PropertyValue );

		return Result;
	}

	/// <summary>
	/// The creator and updater ids come from the trimmed property string through GetUserId, so they
	/// carry the User prefix.
	/// </summary>
	public static string GetCreatedBy(
		CustomObjectJson? Input )
	{
		var Result = GetUserId(
			GetString( Input, CustomProperties.Object_CreatedBy_UserId ) );

		return Result;
	}

	public static string GetUpdatedBy(
		CustomObjectJson? Input )
	{
		var Result = GetUserId(
			GetString( Input, CustomProperties.Object_UpdatedBy_UserId ) );

		return Result;
	}

	/// <summary>
	/// Reads Object_OwnerId with GetProperty, not GetString, so the value is not trimmed before the
	/// Owner prefix is added. A null Input looks up a null dictionary and gets the fallback.
	/// </summary>
	public static string GetOwnerId(
		CustomObjectJson? Input )
	{
		var Result = GetOwnerId(
			GetProperty(
				Input?.Properties,
				CustomProperties.Object_OwnerId ) );

		return Result;
	}

	/// <summary>
	/// Both a null Input and a missing property go through GetProperty's fallback, and the result
	/// is then trimmed.
	/// </summary>
	public static string GetString(
		CustomObjectJson? Input,
		string Name )
	{
		var Result = GetProperty( Input?.Properties, Name ).Trim();

		return Result;
	}

	/// <summary>
	/// The trimmed value goes through FromHtmlToTxt, and the plain text that comes back is trimmed
	/// again.
	/// </summary>
	public static string GetDecodedString(
		CustomObjectJson? Input,
		string Name )
	{
		var Result = HtmlAgilityPack.Convert.FromHtmlToTxt(
				GetString( Input, Name ) ).Trim();

		return Result;
	}

	/// <summary>
	/// A null dictionary, a missing key or a null lookup result all yield DefaultValues.None.
	/// </summary>
	public static string GetProperty(
		System.Collections.Immutable.ImmutableDictionary<string, string>? Properties,
		string Name )
	{
		var Result = Properties?.TryGetValue( Name ) ?? DefaultValues.None;

		return Result;
	}
}
