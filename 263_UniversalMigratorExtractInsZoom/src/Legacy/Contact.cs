/*
 * Reads contact rows from the legacy database as immutable records whose properties all come from
 * ContactBase. ListAsync builds a single SELECT over the contact table and hands it, with the
 * static Parser delegate, to LegacyParser.ListAsync, returning the resulting async sequence.
 * Parser fills the inherited properties from each row through the context's typed parse helpers.
 * Because the record declares no properties of its own, its equality, hashing, printing and
 * copying defer entirely to the base. Only the type value and the ToString label set it apart.
 */
using UniversalMigrator.Storage.Legacy;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Extract.InsZoom.Legacy;

// Inside the namespace, so the alias is not taken for the App namespace of the store.
using App = UniversalMigrator.Extract.InsZoom.Properties.Resources;

/// <summary>
/// Adds no properties to ContactBase. Every field that Parser sets, such as FirstName, Postal_Zip
/// or Category, is inherited, so the members in the generated region only forward to the base.
/// </summary>
internal record Contact : ContactBase
{
	#region NON-PARSED Properties

	#endregion
	#region Protected members

	/// <summary>
	/// Overrides the type value that record equality uses, so equality checks that compare it treat
	/// a Contact as its own type even when another record derived from ContactBase holds the same
	/// data.
	/// </summary>
	protected override Type EqualityContract => typeof(Contact);

	#endregion
	#region PARSED Properties

	#endregion

	#region Debugging Support

	#endregion

	#region Parser

	/// <summary>
	/// Maps one row to a Contact by setting inherited properties through the context. Dates go
	/// through TryParseDateOnly and then OldIsNull(default), and flags go through TryParseBoolYN.
	/// Category is read with TryParseLong from the category foreign key column, and Firm_Id comes
	/// from the Firm_Id helper on the replacement foreign key column. Audit fields use the Created_
	/// and Updated_ helpers. Each non-id column read here also appears in ListAsync's select list,
	/// so keep the two matched when editing either.
	/// </summary>
	private static Contact Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.ContactId(IdColumn),
		IsActive = Context.TryParseBoolYN(Contact_IsActive),
		Date_Deleted = Context.TryParseDateOnly(Common_Date_Deleted).OldIsNull(default),
		Date_Inactive = Context.TryParseDateOnly(Contact_Date_Inactive).OldIsNull(default),
		Date_Opened = Context.TryParseDateOnly(Contact_Date_Opened).OldIsNull(default),
		Firm_Id = Context.Firm_Id(Contact_Firm_Replacement_ForeignKey),
		Salutation = Context.TryParseString(Contact_Salutation),
		FirstName = Context.TryParseString(Contact_FirstName),
		MiddleName = Context.TryParseString(Contact_MiddleName),
		LastName = Context.TryParseString(Contact_LastName),
		FullName = Context.TryParseString(Contact_FullName),
		Email = Context.TryParseString(Common_Email),
		Email_Alt = Context.TryParseString(Contact_Email_Alt),
		Email_Other = Context.TryParseString(Contact_Email_Other),
		Phone = Context.TryParseString(Contact_Phone),
		Mobile = Context.TryParseString(Contact_Mobile),
		Office = Context.TryParseString(Contact_Office),
		Postal_AttentionTo = Context.TryParseString(Contact_Postal_AttentionTo),
		Postal_Address = Context.TryParseString(Contact_Postal_Address),
		Postal_Street_no = Context.TryParseString(Contact_Postal_Street_no),
		Postal_Suit_Apt_Num = Context.TryParseString(Contact_Postal_Suit_Apt_Num),
		Postal_State = Context.TryParseString(Contact_Postal_State),
		Postal_City = Context.TryParseString(Contact_Postal_City),
		Postal_Zip = Context.TryParseString(Contact_Postal_Zip),
		Postal_Country = Context.TryParseString(Contact_Postal_Country),
		Category = Context.TryParseLong(Contact_ContactCategory_ForeignKey),
		Notes = Context.TryParseString(Contact_Notes),
		Custom_Contact_Alt_DateOfBirth = Context.TryParseDateOnly(Contact_Custom_Contact_Alt_DateOfBirth).OldIsNull(default),
		Custom_Contact_Birth_Date = Context.TryParseDateOnly(Contact_Custom_Contact_Birth_Date).OldIsNull(default),
		Custom_Contact_Consulted_Date = Context.TryParseDateOnly(Contact_Custom_Contact_Consulted_Date).OldIsNull(default),
		Custom_Contact_LastProcessedDate = Context.TryParseDateOnly(Contact_Custom_Contact_LastProcessedDate).OldIsNull(default),
		Custom_Contact_Agreed = Context.TryParseBoolYN(Contact_Custom_Contact_Agreed),
		Custom_Contact_HasCriminalActivity = Context.TryParseBoolYN(Contact_Custom_Contact_HasCriminalActivity),
		Custom_Contact_IsNativeLanguage = Context.TryParseBoolYN(Contact_Custom_Contact_IsNativeLanguage),
		Custom_Contact_IsPrimaryApplicant = Context.TryParseBoolYN(Contact_Custom_Contact_IsPrimaryApplicant),
		Custom_Contact_StayAtOtherAddress = Context.TryParseBoolYN(Contact_Custom_Contact_StayAtOtherAddress),
		Custom_Contact_StayAtOtherAddress_InAustralia = Context.TryParseBoolYN(Contact_Custom_Contact_StayAtOtherAddress_InAustralia),
		Custom_Contact_Wants_SSN_Assigned = Context.TryParseBoolYN(Contact_Custom_Contact_Wants_SSN_Assigned),
		Custom_Contact_Alt_Citizenship = Context.TryParseString(Contact_Custom_Contact_Alt_Citizenship),
		Custom_Contact_Alt_CountryOfBirth = Context.TryParseString(Contact_Custom_Contact_Alt_CountryOfBirth),
		Custom_Contact_ClaimNumber = Context.TryParseString(Contact_Custom_Contact_ClaimNumber),
		Custom_Contact_Criminal_Involvement = Context.TryParseString(Contact_Custom_Contact_Criminal_Involvement),
		Custom_Contact_DriversLicense_Number = Context.TryParseString(Contact_Custom_Contact_DriversLicense_Number),
		Custom_Contact_Elis_Acc_Number = Context.TryParseString(Contact_Custom_Contact_Elis_Acc_Number),
		Custom_Contact_File_Number = Context.TryParseString(Contact_Custom_Contact_File_Number),
		Custom_Contact_Gender = Context.TryParseString(Contact_Custom_Contact_Gender),
		Custom_Contact_Language_Native = Context.TryParseString(Contact_Custom_Contact_Language_Native),
		Custom_Contact_MaidenName = Context.TryParseString(Contact_Custom_Contact_MaidenName),
		Custom_Contact_MaritalStatus_Id = Context.TryParseString(Contact_Custom_Contact_MaritalStatus_Id),
		Custom_Contact_NationalId = Context.TryParseString(Contact_Custom_Contact_NationalId),
		Custom_Contact_Nationality = Context.TryParseString(Contact_Custom_Contact_Nationality),
		Custom_Contact_NickName = Context.TryParseString(Contact_Custom_Contact_NickName),
		Custom_Contact_Occupation = Context.TryParseString(Contact_Custom_Contact_Occupation),
		Custom_Contact_OtherName = Context.TryParseString(Contact_Custom_Contact_OtherName),
		Custom_Contact_OtherMiddleName = Context.TryParseString(Contact_Custom_Contact_OtherMiddleName),
		Custom_Contact_OtherLastName = Context.TryParseString(Contact_Custom_Contact_OtherLastName),
		Custom_Contact_Other_Salutation = Context.TryParseString(Contact_Custom_Contact_Other_Salutation),
		Custom_Contact_Passport_Number = Context.TryParseString(Contact_Custom_Contact_Passport_Number),
		Custom_Contact_Previous_Legal_First_Name = Context.TryParseString(Contact_Custom_Contact_Previous_Legal_First_Name),
		Custom_Contact_Previous_Legal_Last_Name = Context.TryParseString(Contact_Custom_Contact_Previous_Legal_Last_Name),
		Custom_Contact_Previous_Legal_Middle_Name = Context.TryParseString(Contact_Custom_Contact_Previous_Legal_Middle_Name),
		Custom_Contact_ReferralSource = Context.TryParseString(Contact_Custom_Contact_ReferralSource),
		Custom_Contact_SocialSecurityNumber = Context.TryParseString(Contact_Custom_Contact_SocialSecurityNumber),
		Custom_Contact_Student = Context.TryParseString(Contact_Custom_Contact_Student),
		Custom_Contact_Student_Type = Context.TryParseString(Contact_Custom_Contact_Student_Type),
		Custom_Contact_Tribe_Name = Context.TryParseString(Contact_Custom_Contact_Tribe_Name),
		Created_At = Context.Created_At(Common_Created_At),
		Created_By = Context.Created_By(Common_Created_By),
		Updated_At = Context.Updated_At(Common_Updated_At),
		Updated_By = Context.Updated_By(Common_Updated_By),
	};

	/// <summary>
	/// Builds the query and returns LegacyParser.ListAsync's async sequence for it, passing Parser
	/// as the row factory and forwarding the token unchanged.
	/// </summary>
	public static IAsyncEnumerable<Contact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// Column and table names are interpolated into the raw string literal as plain text, and
		// the id column is aliased to the common id name. The indentation of the closing quotes
		// sets how much leading whitespace is stripped from every line.
		string Query = $"""
			SELECT	{IdColumn}				AS	{Common_Id}
					, {Contact_IsActive}
					, {Common_Date_Deleted}
					, {Contact_Date_Inactive}
					, {Contact_Date_Opened}
					, {Contact_Firm_Replacement_ForeignKey}
					, {Contact_Salutation}
					, {Contact_FirstName}
					, {Contact_MiddleName}
					, {Contact_LastName}
					, {Contact_FullName}
					, {Common_Email}
					, {Contact_Email_Alt}
					, {Contact_Email_Other}
					, {Contact_Phone}
					, {Contact_Mobile}
					, {Contact_Office}
					, {Contact_Postal_AttentionTo}
					, {Contact_Postal_Address}
					, {Contact_Postal_Street_no}
					, {Contact_Postal_Suit_Apt_Num}
					, {Contact_Postal_State}
					, {Contact_Postal_City}
					, {Contact_Postal_Zip}
					, {Contact_Postal_Country}
					, {Contact_ContactCategory_ForeignKey}
					, {Contact_Notes}
					, {Contact_Custom_Contact_Alt_DateOfBirth}
					, {Contact_Custom_Contact_Birth_Date}
					, {Contact_Custom_Contact_Consulted_Date}
					, {Contact_Custom_Contact_LastProcessedDate}
					, {Contact_Custom_Contact_Agreed}
					, {Contact_Custom_Contact_HasCriminalActivity}
					, {Contact_Custom_Contact_IsNativeLanguage}
					, {Contact_Custom_Contact_IsPrimaryApplicant}
					, {Contact_Custom_Contact_StayAtOtherAddress}
					, {Contact_Custom_Contact_StayAtOtherAddress_InAustralia}
					, {Contact_Custom_Contact_Wants_SSN_Assigned}
					, {Contact_Custom_Contact_Alt_Citizenship}
					, {Contact_Custom_Contact_Alt_CountryOfBirth}
					, {Contact_Custom_Contact_ClaimNumber}
					, {Contact_Custom_Contact_Criminal_Involvement}
					, {Contact_Custom_Contact_DriversLicense_Number}
					, {Contact_Custom_Contact_Elis_Acc_Number}
					, {Contact_Custom_Contact_File_Number}
					, {Contact_Custom_Contact_Gender}
					, {Contact_Custom_Contact_Language_Native}
					, {Contact_Custom_Contact_MaidenName}
					, {Contact_Custom_Contact_MaritalStatus_Id}
					, {Contact_Custom_Contact_NationalId}
					, {Contact_Custom_Contact_Nationality}
					, {Contact_Custom_Contact_NickName}
					, {Contact_Custom_Contact_Occupation}
					, {Contact_Custom_Contact_OtherName}
					, {Contact_Custom_Contact_OtherMiddleName}
					, {Contact_Custom_Contact_OtherLastName}
					, {Contact_Custom_Contact_Other_Salutation}
					, {Contact_Custom_Contact_Passport_Number}
					, {Contact_Custom_Contact_Previous_Legal_First_Name}
					, {Contact_Custom_Contact_Previous_Legal_Last_Name}
					, {Contact_Custom_Contact_Previous_Legal_Middle_Name}
					, {Contact_Custom_Contact_ReferralSource}
					, {Contact_Custom_Contact_SocialSecurityNumber}
					, {Contact_Custom_Contact_Student}
					, {Contact_Custom_Contact_Student_Type}
					, {Contact_Custom_Contact_Tribe_Name}
					, {Common_Created_At}
					, {Common_Created_By}
					, {Common_Updated_At}
					, {Common_Updated_By}
					, {Contact_PrimaryKey}
					, {Contact_ForeignKey}
			FROM	{Contact}
			""";

		// Method-group conversion of Parser to the factory delegate type that
		// LegacyParser.ListAsync expects.
		DataReaderParserFactory<Contact, DataReaderParserContext> Pipe = Parser;
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Pipe, Query, Token);
	}

	#endregion

	#region Generated code

	/// <summary>
	/// Writes the resource label and markers as Company's ToString does. Here, though, the space
	/// before the end marker depends on what the base's PrintMembers reports, because PrintMembers
	/// in this record just passes that result through.
	/// </summary>
	public override string ToString()
	{
		StringBuilder Builder = new();
		Builder.Append(App.Contact_ToString);
		Builder.Append(App.RecordToStringStart);

		if (PrintMembers(Builder))
		{
			Builder.Append(' ');
		}

		Builder.Append(App.RecordToStringEnd);
		return Builder.ToString();
	}

	/// <summary>
	/// With no properties of its own, the record passes through both the base's output and its
	/// return value unchanged; ToString uses that return value to decide whether to write the
	/// space.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		return base.PrintMembers(builder);
	}

	/// <summary>
	/// Returns the base hash unchanged, which stays consistent with Equals because neither adds a
	/// field. A property added to Contact would need folding in here the way Company does it, as
	/// hash * Prime + fieldHash, and also adding to Equals, PrintMembers and the copy constructor.
	/// </summary>
	public override int GetHashCode()
	{
		int hash = base.GetHashCode();

		return hash;
	}

	/// <summary>
	/// Reference equality short-circuits the check. Otherwise the call binds to the base's Equals,
	/// and since Contact adds no fields, that result is the whole answer.
	/// </summary>
	public virtual bool Equals(Contact? other)
	{
		return (object)this == other || base.Equals(other)
		;
	}

	/// <summary>
	/// Copy constructor that with-expressions use. The base constructor copies every inherited
	/// member, so the body is empty, and SetsRequiredMembers lets it count as setting any required
	/// members.
	/// </summary>
	[SetsRequiredMembers]
	protected Contact(Contact original): base(original)
	{
	}

	/// <summary>
	/// Parameterless constructor used by Parser's object initializer.
	/// </summary>
	public Contact()
	{
	}

	#endregion
}
