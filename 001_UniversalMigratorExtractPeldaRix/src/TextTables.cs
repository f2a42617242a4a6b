// The text of these tables is not in this repository: the table and column names, queries, element
// type values and tag member names of the PeldaRix reader and agents. Each constant gives its own
// name; each accessor of an obfuscated table gives the empty text.

namespace UniversalMigrator.Storage.Tables
{
	/// <summary>The element type values and tag member names of the screen layout elements.</summary>
	internal static class DataWindowElements
	{
		/// <summary>
		/// Each constant here, as everywhere below, takes its value from nameof, so its text is
		/// exactly its own member name. Renaming a member therefore changes the text that every
		/// caller gets.
		/// </summary>
		public const string ColumnTypeValue = nameof(ColumnTypeValue);
		public const string TextTypeValue = nameof(TextTypeValue);
		/// <summary>
		/// The two tag member names sit beside the type values in one class. Because they are const
		/// strings, their text is folded into each use when the calling code is compiled.
		/// </summary>
		public const string PicklistIdMemberName = nameof(PicklistIdMemberName);
		public const string DatabaseColumnMemberName = nameof(DatabaseColumnMemberName);
	}

	/// <summary>The value of a screen page's visible flag that shows the page.</summary>
	internal static class ProfilePageDefinitions
	{
		public const string Visible = nameof(Visible);
	}
}

namespace UniversalMigrator.Extract.PeldaRix.Legacy
{
	/// <summary>The column names and queries of the user and time activity rows.</summary>
	internal static class t
	{
#pragma warning disable IDE1006 // the callers name the members as the obfuscated table spells them
		public const string dlefr = nameof(dlefr);
		public const string dmwqh = nameof(dmwqh);
		public const string dmwqi = nameof(dmwqi);
		public const string dmwqj = nameof(dmwqj);
		public const string dmwqk = nameof(dmwqk);
		public const string dmwub = nameof(dmwub);
		public const string dmyhv = nameof(dmyhv);
		public const string dmyki = nameof(dmyki);
		public const string dmzfy = nameof(dmzfy);
		public const string dmzjp = nameof(dmzjp);
		public const string dmzjq = nameof(dmzjq);
		public const string dmzjr = nameof(dmzjr);
		public const string dmzjs = nameof(dmzjs);
		public const string dmzjt = nameof(dmzjt);
		public const string dmzju = nameof(dmzju);
		public const string dmzjv = nameof(dmzjv);
		public const string dmzjw = nameof(dmzjw);
		public const string dmzjx = nameof(dmzjx);
		public const string dmzkb = nameof(dmzkb);
		public const string dmzkc = nameof(dmzkc);
		public const string dmzkd = nameof(dmzkd);
		public const string dmzke = nameof(dmzke);
		public const string dmzkf = nameof(dmzkf);
		public const string dmzkn = nameof(dmzkn);
		public const string dmzko = nameof(dmzko);
		public const string dmzkp = nameof(dmzkp);
		public const string dmzkq = nameof(dmzkq);
		public const string dmzkr = nameof(dmzkr);
		public const string dmzks = nameof(dmzks);
		public const string dmzkt = nameof(dmzkt);
#pragma warning restore IDE1006
	}

	/// <summary>The column and property names and the query of the incident rows.</summary>
	internal static class A
	{
		/// <summary>
		/// Members ending in ColumnName and members ending in PropertyName share one class.
		/// IncidentDate has one of each, and they give different text: IncidentDateColumnName and
		/// IncidentDatePropertyName.
		/// </summary>
		public const string Carrier_IdColumnName = nameof(Carrier_IdColumnName);
		public const string CityPropertyName = nameof(CityPropertyName);
		public const string Claim_NumberColumnName = nameof(Claim_NumberColumnName);
		public const string Comp_RatePropertyName = nameof(Comp_RatePropertyName);
		public const string CompensateIndividualColumnName = nameof(CompensateIndividualColumnName);
		public const string CountyColumnName = nameof(CountyColumnName);
		public const string CoverageColumnName = nameof(CoverageColumnName);
		public const string CreatedByColumnName = nameof(CreatedByColumnName);
		public const string CreatedWhenColumnName = nameof(CreatedWhenColumnName);
		public const string DamagesColumnName = nameof(DamagesColumnName);
		public const string DateNotifiedColumnName = nameof(DateNotifiedColumnName);
		public const string Employer_IdColumnName = nameof(Employer_IdColumnName);
		public const string Exp = nameof(Exp);
		public const string IdPropertyName = nameof(IdPropertyName);
		public const string IncidentDateColumnName = nameof(IncidentDateColumnName);
		public const string IncidentDatePropertyName = nameof(IncidentDatePropertyName);
		/// <summary>
		/// IncidentObjectSql holds query text in the same way as the names around it, so its value
		/// is the string IncidentObjectSql.
		/// </summary>
		public const string IncidentObjectSql = nameof(IncidentObjectSql);
		public const string IndividualLiabilityColumnName = nameof(IndividualLiabilityColumnName);
		public const string InjuryTypeColumnName = nameof(InjuryTypeColumnName);
		public const string JobDescriptionColumnName = nameof(JobDescriptionColumnName);
		public const string JobDutiesColumnName = nameof(JobDutiesColumnName);
		public const string LiabilityColumnName = nameof(LiabilityColumnName);
		public const string Matter_IdColumnName = nameof(Matter_IdColumnName);
		public const string ModifiedByColumnName = nameof(ModifiedByColumnName);
		public const string ModifiedWhenColumnName = nameof(ModifiedWhenColumnName);
		public const string NotesColumnName = nameof(NotesColumnName);
		public const string OccupationColumnName = nameof(OccupationColumnName);
		public const string PersonNotifiedColumnName = nameof(PersonNotifiedColumnName);
		public const string PlacePropertyName = nameof(PlacePropertyName);
		public const string StatePropertyName = nameof(StatePropertyName);
		public const string State_NumberColumnName = nameof(State_NumberColumnName);
		public const string StatementOfLossDateColumnName = nameof(StatementOfLossDateColumnName);
		public const string StreetColumnName = nameof(StreetColumnName);
		public const string VenueColumnName = nameof(VenueColumnName);
	}

	/// <summary>The column names and the query of the settlement rows.</summary>
	internal static class Strings
	{
		/// <summary>
		/// The audit members and the settlement members sit in one class. SettlementObject_Query is
		/// the query among them, and like the rest its text is its own name.
		/// </summary>
		public const string AuditRecord_Comments_String = nameof(AuditRecord_Comments_String);
		public const string AuditRecord_Created_At_Local_DateTime = nameof(AuditRecord_Created_At_Local_DateTime);
		public const string AuditRecord_Created_By_UserId_Long = nameof(AuditRecord_Created_By_UserId_Long);
		public const string AuditRecord_Updated_At_Local_DateTime = nameof(AuditRecord_Updated_At_Local_DateTime);
		public const string AuditRecord_Updated_By_UserId_Long = nameof(AuditRecord_Updated_By_UserId_Long);
		public const string SettlementObject_Query = nameof(SettlementObject_Query);
		public const string Settlement_Amount_Paid_Decimal = nameof(Settlement_Amount_Paid_Decimal);
		public const string Settlement_Close_Settlement_Nbr_String = nameof(Settlement_Close_Settlement_Nbr_String);
		public const string Settlement_Date_Approved_DateTime = nameof(Settlement_Date_Approved_DateTime);
		public const string Settlement_Date_Check_Mailed_DateTime = nameof(Settlement_Date_Check_Mailed_DateTime);
		public const string Settlement_Date_Client_Signed_DateTime = nameof(Settlement_Date_Client_Signed_DateTime);
		public const string Settlement_Date_Close_Settlement_Received_DateTime = nameof(Settlement_Date_Close_Settlement_Received_DateTime);
		public const string Settlement_Date_Closing_DateTime = nameof(Settlement_Date_Closing_DateTime);
		public const string Settlement_Date_Document_Received_DateTime = nameof(Settlement_Date_Document_Received_DateTime);
		public const string Settlement_Date_From_Client_DateTime = nameof(Settlement_Date_From_Client_DateTime);
		public const string Settlement_Date_Judge_Signed_DateTime = nameof(Settlement_Date_Judge_Signed_DateTime);
		public const string Settlement_Date_Received_DateTime = nameof(Settlement_Date_Received_DateTime);
		public const string Settlement_Date_Release_Dismiss_DateTime = nameof(Settlement_Date_Release_Dismiss_DateTime);
		public const string Settlement_Date_Sent_To_Attorney_DateTime = nameof(Settlement_Date_Sent_To_Attorney_DateTime);
		public const string Settlement_Date_Sent_To_Client_DateTime = nameof(Settlement_Date_Sent_To_Client_DateTime);
		public const string Settlement_Date_Sent_To_judge_DateTime = nameof(Settlement_Date_Sent_To_judge_DateTime);
		public const string Settlement_Date_Settle_DateTime = nameof(Settlement_Date_Settle_DateTime);
		public const string Settlement_Id = nameof(Settlement_Id);
		public const string Settlement_Matter_Id = nameof(Settlement_Matter_Id);
		public const string Settlement_Matter_Id_Expression = nameof(Settlement_Matter_Id_Expression);
		public const string Settlement_SettelmentType_Id = nameof(Settlement_SettelmentType_Id);
		public const string Settlement_Settlement_Fee_Decimal = nameof(Settlement_Settlement_Fee_Decimal);
	}

	/// <summary>The column kinds of the practice area, setting and picklist rows.</summary>
	internal static class Columns
	{
		/// <summary>
		/// These kinds feed the alias builders in Text below: Text.Practice_Area(Columns.Code)
		/// gives "Practice_Area_Code", and Text.User_Setting(Columns.Value) gives
		/// "User_Setting_Value".
		/// </summary>
		public const string Class = nameof(Class);
		public const string Code = nameof(Code);
		public const string DateTime = nameof(DateTime);
		public const string Name = nameof(Name);
		public const string Text = nameof(Text);
		public const string UserId = nameof(UserId);
		public const string Value = nameof(Value);
		public const string Variable = nameof(Variable);
	}

	/// <summary>
	/// The aliases under which the practice area and setting queries select their columns: each
	/// gives the table's own name joined with the column kind.
	/// </summary>
	internal static class Text
	{
		/// <summary>
		/// The alias joins the method's own name and the column with an underscore. The argument is
		/// not checked, so an empty or null column gives "Practice_Area_", because interpolating
		/// null yields empty text.
		/// </summary>
		public static string Practice_Area(string Column) => $"{nameof(Practice_Area)}_{Column}";
		public static string User_Setting(string Column) => $"{nameof(User_Setting)}_{Column}";
	}

	/// <summary>The setting group whose document locations the preferences read.</summary>
	internal static class Users
	{
		/// <summary>
		/// A single setting group name, whose text is Edit_user_settings with its casing kept
		/// exactly as the member spells it.
		/// </summary>
		public const string Edit_user_settings = nameof(Edit_user_settings);
	}

	/// <summary>The document and e-mail locations that hold until the settings are read.</summary>
	internal static class S_E_A
	{
		/// <summary>
		/// The preference locations are nested one level deeper, under Preference, so callers reach
		/// them as S_E_A.Preference.DocumentFileLocation.
		/// </summary>
		internal static class Preference
		{
			public const string DocumentFileLocation = nameof(DocumentFileLocation);
			/// <summary>
			/// Neither location is empty or blank. A path join that filters out blank parts, as the
			/// e-mail document agent uses, therefore keeps whichever one is joined in as a segment.
			/// </summary>
			public const string DocumentEmailLocation = nameof(DocumentEmailLocation);
		}
	}

	/// <summary>The queries of the matter note, extra field and custom screen rows.</summary>
	internal static class PeldaRixQueries
	{
		internal static class Matters
		{
			/// <summary>
			/// The queries are methods rather than constants, so a caller invokes them, Notes() for
			/// one. Each returns its own name, and nothing is cached or built between calls.
			/// </summary>
			public static string CustomScreenDefinition() => nameof(CustomScreenDefinition);
			public static string ExtraFields() => nameof(ExtraFields);
			public static string Notes() => nameof(Notes);
		}
	}
}

namespace RecursiveDescent.Parsers.DataWindow
{
	/// <summary>The table and column names of the e-mail, e-mail matter and expense rows.</summary>
	internal static class DataWindowSchema
	{
		/// <summary>
		/// Names are grouped by table through nested classes, and the same member name recurs
		/// across groups. Email.Id, Matter.Id, User.Id and ActivityExpenses.Id all give the text
		/// "Id", and Email.TableName and EmailRelatedMatter.TableName both give "TableName", so
		/// only the qualifying class tells them apart in code.
		/// </summary>
		internal static class Activity
		{
			public const string Status = nameof(Status);
		}

		internal static class ActivityExpenses
		{
			public const string Amount = nameof(Amount);
			public const string Date = nameof(Date);
			public const string Description = nameof(Description);
			public const string ExpenseTypeGroupItemId = nameof(ExpenseTypeGroupItemId);
			public const string Id = nameof(Id);
			public const string TableName = nameof(TableName);
			public const string Units = nameof(Units);
		}

		/// <summary>
		/// Created_At here is the text "Created_At". AuditAliases.Created_At instead gives
		/// "create_date" whatever column it is passed, so the two classes do not yield the same
		/// alias.
		/// </summary>
		internal static class Audit
		{
			public const string Created_At = nameof(Created_At);
			public const string Created_By = nameof(Created_By);
			public const string Updated_At = nameof(Updated_At);
			public const string Updated_By = nameof(Updated_By);
		}

		internal static class Email
		{
			public const string CC = nameof(CC);
			public const string FileName = nameof(FileName);
			public const string Folder = nameof(Folder);
			public const string From = nameof(From);
			public const string Id = nameof(Id);
			public const string Received_At = nameof(Received_At);
			public const string Security_Token = nameof(Security_Token);
			public const string Subject = nameof(Subject);
			public const string TableName = nameof(TableName);
			public const string To = nameof(To);
		}

		/// <summary>
		/// EmailRelatedMatter names only the e-mail key and its table name. The matter key text
		/// comes from Matter.Id above, which is "Id".
		/// </summary>
		internal static class EmailRelatedMatter
		{
			public const string EmailId = nameof(EmailId);
			public const string TableName = nameof(TableName);
		}

		internal static class Matter
		{
			public const string Id = nameof(Id);
		}

		internal static class User
		{
			public const string Id = nameof(Id);
		}
	}
}

namespace UniversalMigrator.Extract.PeldaRix.Agents
{
	/// <summary>The role member names and reference numbers of a matter's three attorney slots.</summary>
	internal static class DcmRoleData
	{
		/// <summary>
		/// Each of the three attorney slots has a MemberNumber name and a ReferenceNumber name. The
		/// slot number is part of every name, so the Attorney2 pair gives texts that begin with
		/// Attorney2_.
		/// </summary>
		public const string Attorney1_MatterParticipant_RoleData_MemberNumber = nameof(Attorney1_MatterParticipant_RoleData_MemberNumber);
		public const string Attorney1_MatterParticipant_RoleData_ReferenceNumber = nameof(Attorney1_MatterParticipant_RoleData_ReferenceNumber);
		public const string Attorney2_MatterParticipant_RoleData_MemberNumber = nameof(Attorney2_MatterParticipant_RoleData_MemberNumber);
		public const string Attorney2_MatterParticipant_RoleData_ReferenceNumber = nameof(Attorney2_MatterParticipant_RoleData_ReferenceNumber);
		public const string Attorney3_MatterParticipant_RoleData_MemberNumber = nameof(Attorney3_MatterParticipant_RoleData_MemberNumber);
		public const string Attorney3_MatterParticipant_RoleData_ReferenceNumber = nameof(Attorney3_MatterParticipant_RoleData_ReferenceNumber);
	}

	/// <summary>The id prefix of the matter's attorney links.</summary>
	internal static class DcmPacketNames
	{
		public const string Case_Attorney_WorkersCompAttorney = nameof(Case_Attorney_WorkersCompAttorney);
	}

	/// <summary>The id prefix of the calendar entry participant links.</summary>
	internal static class CloudflareR2Source
	{
		/// <summary>
		/// Like the attorney link prefix above, the participant link prefix is its own name,
		/// Association, and an id built on either prefix carries that text.
		/// </summary>
		public const string Association = nameof(Association);
	}

	/// <summary>The names of the lien type presets and their shared reference code.</summary>
	internal static class Translations
	{
		/// <summary>
		/// Lien and Lop are two preset names, and PresetReferenceCode is the one reference code
		/// both carry. Its text is PresetReferenceCode, so the two presets differ by name and not
		/// by code.
		/// </summary>
		public const string Lien = nameof(Lien);
		public const string Lop = nameof(Lop);
		public const string PresetReferenceCode = nameof(PresetReferenceCode);
	}
}

namespace UniversalMigrator.Extract.PeldaRix.Legacy
{
	/// <summary>
	/// The contact agent reads the tags of a contact's addresses, phone numbers and e-mail
	/// addresses through the contact (<c>Input.Context.Xml.C()</c>); this gives that path.
	/// </summary>
	internal static class LegalEntityContactTextsExtensions
	{
		/// <summary>
		/// This is a C# extension block that gives every LegalEntityContact an instance property,
		/// Context. The contact agent's Input.Context.Xml.C().Phone_Home goes through Context, then
		/// Xml, then C(), and yields "Phone_Home". The contact's own data is never read, and every
		/// contact reaches the same shared objects.
		/// </summary>
		extension(LegalEntityContact This)
		{
			public LegalEntityContactTexts Context => LegalEntityContactTexts.Instance;
		}
	}

	internal sealed class LegalEntityContactTexts
	{
		/// <summary>
		/// Instance is created once, when the type is first used, and is handed out on every access
		/// through Context.
		/// </summary>
		public static LegalEntityContactTexts Instance { get; } = new();

		/// <summary>
		/// Xml is made once per LegalEntityContactTexts object, so callers who arrive through
		/// Instance all share the same one.
		/// </summary>
		public LegalEntityContactXmlTexts Xml { get; } = new();
	}

	internal sealed class LegalEntityContactXmlTexts
	{
		/// <summary>
		/// C() is a method rather than a property, and it returns the shared tag set on each call
		/// instead of building a new one.
		/// </summary>
		public LegalEntityContactTags C() => LegalEntityContactTags.Instance;
	}

	/// <summary>The tags of a contact's addresses, phone numbers and e-mail addresses.</summary>
	internal sealed class LegalEntityContactTags
	{
		public static LegalEntityContactTags Instance { get; } = new();

		/// <summary>
		/// Each tag is an expression-bodied property that returns its own name: Email_Work gives
		/// "Email_Work", and Address1 and Address2 give texts that differ only in the digit.
		/// </summary>
		public string Address1 => nameof(Address1);
		public string Address2 => nameof(Address2);
		public string Email_Home => nameof(Email_Home);
		public string Email_Work => nameof(Email_Work);
		public string Phone_Beeper => nameof(Phone_Beeper);
		public string Phone_Business => nameof(Phone_Business);
		public string Phone_Cellular => nameof(Phone_Cellular);
		public string Phone_Fax => nameof(Phone_Fax);
		public string Phone_Home => nameof(Phone_Home);
		public string Phone_Other => nameof(Phone_Other);
	}
}
