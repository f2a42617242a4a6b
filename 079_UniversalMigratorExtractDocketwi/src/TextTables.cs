// Text tables of the Docketwise extractor: their text is not in this repository, so each member
// gives its own name (the column names of a communication, the field names of a client, the texts
// of the static custom field catalogue, the keys and fallbacks the agents use, the relationship
// kind and the matter's custom field names for the ids of other systems).
global using static UniversalMigrator.Extract.Docketwise.AgentTexts;

namespace UniversalMigrator.Extract.Docketwise
{
	/// <summary>
	/// The global using static above lets code anywhere in the project write these constants
	/// without the class name. A member of the same name in the type where one is used is found
	/// first and hides the one here.
	/// </summary>
	internal static class AgentTexts
	{
		/// <summary>
		/// Each value is its own identifier, taken by nameof, so this one holds
		/// "ContactEmailAddressKey". Renaming the constant changes the text that every caller gets.
		/// </summary>
		public const string ContactEmailAddressKey = nameof(ContactEmailAddressKey);
		public const string ContactWebAddressKey = nameof(ContactWebAddressKey);
		/// <summary>
		/// This and NoConversationId are constants, so unlike the members of the next two classes
		/// they can serve as switch case labels, attribute arguments and default parameter values.
		/// </summary>
		public const string FallbackToUndefined = nameof(FallbackToUndefined);
		public const string NoConversationId = nameof(NoConversationId);
	}

	/// <summary>
	/// The global using does not cover this class, so callers must name it, as in
	/// RelationshipKinds.Default().
	/// </summary>
	internal static class RelationshipKinds
	{
		/// <summary>
		/// A method rather than a constant: every call returns the same literal "Default", but it
		/// cannot appear where C# needs a constant, such as a case label.
		/// </summary>
		public static string Default() => nameof(Default);
	}

	/// <summary>
	/// These are get-only static properties, set once when the class is first used and not
	/// changeable after that; their values are not constants.
	/// </summary>
	internal static class MatterTableCustomFieldDefinitionPacketNames
	{
		/// <summary>
		/// Holds its identifier exactly, with the underscore and the case included. The name below
		/// does the same, so the two never share a value.
		/// </summary>
		public static string InsZoom_Uid { get; } = nameof(InsZoom_Uid);
		public static string ZenleVik_Uid { get; } = nameof(ZenleVik_Uid);
	}
}

namespace UniversalMigrator.Extract.Docketwise.Legacy
{
	/// <summary>
	/// The values are upper case, as the identifiers are: CREATED_AT holds "CREATED_AT". Under
	/// ordinal comparison that differs from "Created_At", the mixed-case name the contact record
	/// reads under.
	/// </summary>
	internal static class Fields
	{
		public const string ID = nameof(ID);
		public const string KIND = nameof(KIND);
		public const string STATUS = nameof(STATUS);
		public const string SUBJECT = nameof(SUBJECT);
		public const string BODY_HTML = nameof(BODY_HTML);
		/// <summary>
		/// CONTACT_ID, MATTER_ID and USER_ID share the _ID ending, but each is written out in full,
		/// so none of them is formed from ID.
		/// </summary>
		public const string CONTACT_ID = nameof(CONTACT_ID);
		public const string MATTER_ID = nameof(MATTER_ID);
		public const string USER_ID = nameof(USER_ID);
		public const string SENDER_EMAIL = nameof(SENDER_EMAIL);
		public const string RECIPIENT_ID = nameof(RECIPIENT_ID);
		public const string RECIPIENT_EMAIL = nameof(RECIPIENT_EMAIL);
		public const string MESSAGE_THREAD_ID = nameof(MESSAGE_THREAD_ID);
		public const string SENT_AT = nameof(SENT_AT);
		public const string DISCARDED_AT = nameof(DISCARDED_AT);
		public const string CREATED_AT = nameof(CREATED_AT);
		public const string UPDATED_AT = nameof(UPDATED_AT);
		public const string TABLE_NAME = nameof(TABLE_NAME);
	}
}

namespace UniversalMigrator.Extract.Docketwise.Models
{
	/// <summary>
	/// Every value here is its own identifier, so no two constants of the class can share a value.
	/// Language_Native is the only one whose text differs from its name, and the order of the
	/// members has no effect on any value.
	/// </summary>
	internal static class Client
	{
		/// <summary>
		/// The AlienCard group has no constant for the bare prefix. EyeColor, Gender and HairColor,
		/// by contrast, each have one beside their _Is names.
		/// </summary>
		public const string AlienCardCreatedAt = nameof(AlienCardCreatedAt);
		public const string AlienCardExpireAt = nameof(AlienCardExpireAt);
		public const string AlienCardNumber = nameof(AlienCardNumber);
		public const string AlienCardReceiptNumber = nameof(AlienCardReceiptNumber);
		public const string AuthorizationCardBearer = nameof(AuthorizationCardBearer);
		public const string AuthorizationCardCount = nameof(AuthorizationCardCount);
		public const string AuthorizationCardExpireAt = nameof(AuthorizationCardExpireAt);
		public const string AuthorizationCardNumber = nameof(AuthorizationCardNumber);
		public const string AuthorizationCardPublication = nameof(AuthorizationCardPublication);
		public const string AuthorizationCardType = nameof(AuthorizationCardType);
		public const string BenefitsListBearer = nameof(BenefitsListBearer);
		public const string BenefitsListNumberFormat = nameof(BenefitsListNumberFormat);
		/// <summary>
		/// Keeps its upper-case ending: the value is "BenefitsListNumberSSN", not a mixed-case
		/// form.
		/// </summary>
		public const string BenefitsListNumberSSN = nameof(BenefitsListNumberSSN);
		public const string BenefitsListNumberType = nameof(BenefitsListNumberType);
		public const string BenefitsReceivedAmount = nameof(BenefitsReceivedAmount);
		public const string BenefitsReceivedAmountIncome = nameof(BenefitsReceivedAmountIncome);
		public const string BenefitsReceivedAmountOther = nameof(BenefitsReceivedAmountOther);
		public const string BenefitsReceivedIncome = nameof(BenefitsReceivedIncome);
		public const string BenefitsReceivedMedical = nameof(BenefitsReceivedMedical);
		public const string BenefitsReceivedMedicalType = nameof(BenefitsReceivedMedicalType);
		public const string BenefitsReceivedOther = nameof(BenefitsReceivedOther);
		public const string BenefitsReceivedOtherType = nameof(BenefitsReceivedOtherType);
		/// <summary>
		/// The Birth_ and Divorce_ groups put an underscore after the prefix, while the AlienCard
		/// group does not. Each value follows its own identifier, so a name assembled from a prefix
		/// and a suffix must match that spelling.
		/// </summary>
		public const string Birth_City = nameof(Birth_City);
		public const string Birth_Country = nameof(Birth_Country);
		public const string Birth_Date = nameof(Birth_Date);
		public const string Birth_Place = nameof(Birth_Place);
		public const string Birth_Region = nameof(Birth_Region);
		public const string Birth_State = nameof(Birth_State);
		public const string CertificateOfNaturalizationNumber_Place = nameof(CertificateOfNaturalizationNumber_Place);
		public const string CertificateOfNaturalizationNumber_PlacePrevious = nameof(CertificateOfNaturalizationNumber_PlacePrevious);
		public const string CertificateOfNaturalizationNumber_PriorNames = nameof(CertificateOfNaturalizationNumber_PriorNames);
		public const string Death_Date = nameof(Death_Date);
		public const string Death_IsDeceased = nameof(Death_IsDeceased);
		public const string Divorce_City = nameof(Divorce_City);
		public const string Divorce_Country = nameof(Divorce_Country);
		public const string Divorce_Date = nameof(Divorce_Date);
		public const string Divorce_Number = nameof(Divorce_Number);
		public const string Divorce_State = nameof(Divorce_State);
		public const string Driver_License_IsSuspended = nameof(Driver_License_IsSuspended);
		public const string EyeColor = nameof(EyeColor);
		/// <summary>
		/// "EyeColor_IsBlue" and "EyeColor" are different strings, and each colour flag has its
		/// own.
		/// </summary>
		public const string EyeColor_IsBlue = nameof(EyeColor_IsBlue);
		public const string EyeColor_IsBrown = nameof(EyeColor_IsBrown);
		public const string EyeColor_IsGreen = nameof(EyeColor_IsGreen);
		/// <summary>
		/// Numbered names are zero padded to three digits, so number 9 is "Field009". The numbers
		/// skip, with no Field010 to Field019, so not every padded number has a constant.
		/// </summary>
		public const string Field009 = nameof(Field009);
		public const string Field020 = nameof(Field020);
		public const string Field023 = nameof(Field023);
		public const string Field027 = nameof(Field027);
		public const string Field028 = nameof(Field028);
		public const string Field029 = nameof(Field029);
		public const string Field030 = nameof(Field030);
		public const string Field031 = nameof(Field031);
		public const string Field032 = nameof(Field032);
		public const string Field033 = nameof(Field033);
		public const string Field034 = nameof(Field034);
		public const string Field035 = nameof(Field035);
		public const string Field036 = nameof(Field036);
		public const string Field039 = nameof(Field039);
		public const string Field040 = nameof(Field040);
		public const string Field041 = nameof(Field041);
		public const string Field042 = nameof(Field042);
		public const string Field043 = nameof(Field043);
		public const string Field044 = nameof(Field044);
		public const string Field045 = nameof(Field045);
		public const string Field046 = nameof(Field046);
		public const string Field054 = nameof(Field054);
		public const string Field055 = nameof(Field055);
		public const string Field056 = nameof(Field056);
		public const string Field057 = nameof(Field057);
		public const string Field058 = nameof(Field058);
		public const string Field061 = nameof(Field061);
		public const string Field063 = nameof(Field063);
		public const string Field064 = nameof(Field064);
		public const string Field065 = nameof(Field065);
		public const string Field066 = nameof(Field066);
		public const string Field067 = nameof(Field067);
		public const string Field072 = nameof(Field072);
		public const string Field074 = nameof(Field074);
		public const string Field075 = nameof(Field075);
		public const string Field076 = nameof(Field076);
		public const string Field077 = nameof(Field077);
		public const string Field079 = nameof(Field079);
		public const string Field080 = nameof(Field080);
		public const string Field081 = nameof(Field081);
		public const string Field082 = nameof(Field082);
		public const string Field083 = nameof(Field083);
		public const string Field084 = nameof(Field084);
		public const string Field085 = nameof(Field085);
		public const string Field086 = nameof(Field086);
		public const string Field087 = nameof(Field087);
		public const string Field088 = nameof(Field088);
		public const string Field090 = nameof(Field090);
		public const string Field103 = nameof(Field103);
		public const string Field104 = nameof(Field104);
		public const string Field110 = nameof(Field110);
		public const string Field111 = nameof(Field111);
		public const string Field112 = nameof(Field112);
		public const string Field113 = nameof(Field113);
		public const string Field115 = nameof(Field115);
		public const string Field117 = nameof(Field117);
		public const string Field118 = nameof(Field118);
		public const string Field119 = nameof(Field119);
		public const string Field120 = nameof(Field120);
		public const string Field127 = nameof(Field127);
		public const string Field128 = nameof(Field128);
		public const string Field129 = nameof(Field129);
		public const string Field130 = nameof(Field130);
		public const string Field131 = nameof(Field131);
		public const string Field132 = nameof(Field132);
		public const string Field133 = nameof(Field133);
		public const string Field134 = nameof(Field134);
		public const string Field135 = nameof(Field135);
		public const string Field136 = nameof(Field136);
		public const string Field137 = nameof(Field137);
		public const string Field138 = nameof(Field138);
		public const string Field139 = nameof(Field139);
		public const string Field140 = nameof(Field140);
		public const string Field141 = nameof(Field141);
		public const string Field142 = nameof(Field142);
		public const string Field143 = nameof(Field143);
		public const string Field145 = nameof(Field145);
		public const string Field148 = nameof(Field148);
		public const string Field149 = nameof(Field149);
		public const string Field150 = nameof(Field150);
		public const string Field151 = nameof(Field151);
		public const string Field152 = nameof(Field152);
		public const string Field154 = nameof(Field154);
		public const string Field155 = nameof(Field155);
		public const string Field156 = nameof(Field156);
		public const string Field158 = nameof(Field158);
		public const string Field167 = nameof(Field167);
		public const string Field168 = nameof(Field168);
		public const string Field169 = nameof(Field169);
		public const string Field170 = nameof(Field170);
		public const string Field171 = nameof(Field171);
		public const string Field172 = nameof(Field172);
		public const string Field173 = nameof(Field173);
		public const string Field176 = nameof(Field176);
		public const string Field178 = nameof(Field178);
		public const string Field179 = nameof(Field179);
		public const string Field184 = nameof(Field184);
		public const string Field196 = nameof(Field196);
		public const string Field197 = nameof(Field197);
		public const string Field198 = nameof(Field198);
		public const string Field200 = nameof(Field200);
		public const string Field201 = nameof(Field201);
		public const string Field202 = nameof(Field202);
		public const string Field203 = nameof(Field203);
		public const string Field204 = nameof(Field204);
		public const string Field205 = nameof(Field205);
		public const string Gender = nameof(Gender);
		public const string Gender_IsFemale = nameof(Gender_IsFemale);
		public const string Gender_IsMale = nameof(Gender_IsMale);
		public const string Gender_IsOther = nameof(Gender_IsOther);
		public const string HairColor = nameof(HairColor);
		public const string HairColor_IsBlack = nameof(HairColor_IsBlack);
		public const string HairColor_IsBlond = nameof(HairColor_IsBlond);
		public const string HairColor_IsBrown = nameof(HairColor_IsBrown);
		public const string HairColor_IsGray = nameof(HairColor_IsGray);
		public const string HairColor_IsRed = nameof(HairColor_IsRed);
		/// <summary>
		/// The Has names begin with Has, so they stand apart from the groups they go with:
		/// HasAlienCard is here, not beside AlienCardNumber.
		/// </summary>
		public const string HasAbortion = nameof(HasAbortion);
		public const string HasAlienCard = nameof(HasAlienCard);
		public const string HasBenefitsReceived = nameof(HasBenefitsReceived);
		public const string HasSupportEvidence = nameof(HasSupportEvidence);
		/// <summary>
		/// Height, HeightFeet and HeightInch are three separate values. HeightInch is singular and
		/// has no underscore.
		/// </summary>
		public const string Height = nameof(Height);
		public const string HeightFeet = nameof(HeightFeet);
		public const string HeightInch = nameof(HeightInch);
		// Named with its table, apart from the custom field name of the same words, which the
		// static catalogue also lists (one name would give the two definitions one id).
		public const string Language_Native = $"{nameof(Client)}.{nameof(Language_Native)}";
		/// <summary>
		/// Keeps the bare name "Language_Native_FluentAt" with no "Client." prefix. Its value
		/// therefore does not begin with the value of Language_Native, which is
		/// "Client.Language_Native".
		/// </summary>
		public const string Language_Native_FluentAt = nameof(Language_Native_FluentAt);
		public const string Marriage_Country = nameof(Marriage_Country);
		public const string Marriage_Date = nameof(Marriage_Date);
		public const string Marriage_Number = nameof(Marriage_Number);
		public const string Marriage_State = nameof(Marriage_State);
		public const string Marriage_Status = nameof(Marriage_Status);
		public const string Occupation = nameof(Occupation);
		public const string Passport_ExpireAt = nameof(Passport_ExpireAt);
		/// <summary>
		/// Passport_ID ends in an upper-case ID, like the ID column name in Fields; its value is
		/// "Passport_ID".
		/// </summary>
		public const string Passport_ID = nameof(Passport_ID);
		public const string Passport_Place = nameof(Passport_Place);
		public const string Passport_ReceiptNumber = nameof(Passport_ReceiptNumber);
		public const string Passport_Region = nameof(Passport_Region);
		public const string PreviousCountry = nameof(PreviousCountry);
		public const string PriorNames = nameof(PriorNames);
		/// <summary>
		/// Publication and its four longer names are five distinct values. "Publication" is a
		/// prefix of each of the others, so matching by prefix rather than by whole text would take
		/// them together.
		/// </summary>
		public const string Publication = nameof(Publication);
		public const string PublicationPlace = nameof(PublicationPlace);
		public const string PublicationPublished = nameof(PublicationPublished);
		public const string PublicationReceipt = nameof(PublicationReceipt);
		public const string PublicationType = nameof(PublicationType);
		public const string Religion = nameof(Religion);
		public const string ReligionBaptism = nameof(ReligionBaptism);
		public const string ReligionBaptismNumber = nameof(ReligionBaptismNumber);
		public const string ReligionBaptismPlace = nameof(ReligionBaptismPlace);
		public const string ReligionBaptismState = nameof(ReligionBaptismState);
		public const string SupportEvidenceBasic = nameof(SupportEvidenceBasic);
		public const string SupportEvidenceEnd = nameof(SupportEvidenceEnd);
		public const string SupportEvidenceIncomeType = nameof(SupportEvidenceIncomeType);
		public const string SupportEvidenceOther = nameof(SupportEvidenceOther);
		public const string SupportEvidenceOtherEnd = nameof(SupportEvidenceOtherEnd);
		public const string SupportEvidenceOtherStart = nameof(SupportEvidenceOtherStart);
		public const string SupportEvidenceOtherType = nameof(SupportEvidenceOtherType);
		public const string SupportEvidenceReceiptNumber = nameof(SupportEvidenceReceiptNumber);
		public const string SupportEvidenceSalary = nameof(SupportEvidenceSalary);
		/// <summary>
		/// Every name of the SupportEvidence group starts with that prefix. HasSupportEvidence
		/// starts with Has and stands apart from them.
		/// </summary>
		public const string SupportEvidenceStart = nameof(SupportEvidenceStart);
	}
}

namespace UniversalMigrator.Extract.Docketwise.Resources
{
	/// <summary>
	/// Holds the texts of the static custom field catalogue in the Resources namespace. The global
	/// using does not cover this class, so callers reach these as StaticData members.
	/// </summary>
	internal static class StaticData
	{
		/// <summary>
		/// CustomValue is a prefix of CustomValueRelative and CustomValueRequest, but each of the
		/// three is still its own whole string.
		/// </summary>
		public const string CustomValue = nameof(CustomValue);
		public const string CustomValueRelative = nameof(CustomValueRelative);
		public const string CustomValueRequest = nameof(CustomValueRequest);
		public const string DetailSummary = nameof(DetailSummary);
		public const string Imported = nameof(Imported);
		public const string JobTitle = nameof(JobTitle);
		public const string PercentageBeneficiary = nameof(PercentageBeneficiary);
		public const string PercentageHighest = nameof(PercentageHighest);
		public const string PercentageThreshold = nameof(PercentageThreshold);
		public const string RelativeType = nameof(RelativeType);
		/// <summary>
		/// Type holds "Type" and TypeType holds "TypeType". The Type-prefixed names below are
		/// separate values, not Type joined to another constant.
		/// </summary>
		public const string Type = nameof(Type);
		/// <summary>
		/// Its value is the identifier "TypeCustomFieldNamePrefix" itself, so anything built by
		/// putting it first starts with those letters.
		/// </summary>
		public const string TypeCustomFieldNamePrefix = nameof(TypeCustomFieldNamePrefix);
		/// <summary>
		/// TypeCustomValueRelative reads as "Type" followed by the text of CustomValueRelative, and
		/// TypeCustomValueRequest likewise. Each is written out as its own identifier, though, so
		/// renaming CustomValueRelative does not change it.
		/// </summary>
		public const string TypeCustomValueRelative = nameof(TypeCustomValueRelative);
		public const string TypeCustomValueRequest = nameof(TypeCustomValueRequest);
		public const string TypeType = nameof(TypeType);
	}
}
