// The text of these tables is not in this repository: the queries and column names of the TrialWorks
// reader, the texts its records carry and the id parts and names of its agents. Each constant,
// property and method gives its own name (an entry of a list of column names its list's name and
// index).
namespace UniversalMigrator.Extract.TrialWorks
{
	/// <summary>
	/// The queries and column names of the document rows, and the kind of an attachment link.
	/// </summary>
	internal static class Constants
	{
		/// <summary>
		/// DOCUMENT_TABLE_TYPE__ATTACHMENT sits on Constants itself, beside the per-table classes,
		/// and its text keeps both underscores. Code in the nested Legacy and Agents namespaces
		/// names Constants without a using directive, since they lie inside
		/// UniversalMigrator.Extract.TrialWorks. As a const, it can label a switch case.
		/// </summary>
		public const string DOCUMENT_TABLE_TYPE__ATTACHMENT = nameof(DOCUMENT_TABLE_TYPE__ATTACHMENT);

		/// <summary>
		/// Constants.Documents_Mail shares its simple name with the Documents_Mail record type the
		/// legacy database loads. Inside Constants the simple name finds this nested class first,
		/// so the record type needs its namespace there.
		/// </summary>
		internal static class Documents_Mail
		{
			/// <summary>
			/// Message_ID, Parent_Record_ID and the four _ADDR columns keep their capitals in the
			/// text, so a name lookup that compares case exactly must use them as written.
			/// </summary>
			public const string Message_ID = nameof(Message_ID);
			public const string Matter_ID = nameof(Matter_ID);
			public const string Parent_Record_ID = nameof(Parent_Record_ID);
			public const string From_ADDR = nameof(From_ADDR);
			public const string To_ADDR = nameof(To_ADDR);
			public const string CC_ADDR = nameof(CC_ADDR);
			public const string BCC_ADDR = nameof(BCC_ADDR);
			public const string Subject = nameof(Subject);
			public const string Body = nameof(Body);
			public const string Sent = nameof(Sent);
			/// <summary>
			/// Document_ID holds "Document_ID" here and in Documents__Base, so the two constants
			/// are equal strings reached through different classes.
			/// </summary>
			public const string Document_ID = nameof(Document_ID);
			public const string Description = nameof(Description);
			/// <summary>
			/// List holds "List" in each of the four table classes, so Documents_Mail.List,
			/// Documents_Pleadings.List, Documents_Medical.List and Documents_Memo.List compare
			/// equal; only the class they are reached through tells them apart.
			/// </summary>
			public const string List = nameof(List);
		}

		/// <summary>
		/// Documents__Base collects edit, creation and id columns but has no Matter_ID or List,
		/// unlike the four table classes.
		/// </summary>
		internal static class Documents__Base
		{
			public const string Last_Edit_Date = nameof(Last_Edit_Date);
			public const string Last_Edit_User = nameof(Last_Edit_User);
			public const string Document_ID = nameof(Document_ID);
			/// <summary>
			/// Document_ID_Old holds "Document_ID_Old", a different string from Document_ID though
			/// it begins with it, so only an exact comparison keeps the two apart.
			/// </summary>
			public const string Document_ID_Old = nameof(Document_ID_Old);
			public const string Created_By_User_ID = nameof(Created_By_User_ID);
			public const string Created_At = nameof(Created_At);
		}

		internal static class Documents_Pleadings
		{
			/// <summary>
			/// Documents_Pleadings starts with RecNum, where Documents_Mail starts with Message_ID
			/// and Documents_Memo with Memo_ID; Party appears in no other class here.
			/// </summary>
			public const string RecNum = nameof(RecNum);
			public const string Matter_ID = nameof(Matter_ID);
			public const string Description = nameof(Description);
			public const string Party = nameof(Party);
			public const string List = nameof(List);
		}

		internal static class Documents_Medical
		{
			/// <summary>
			/// Documents_Medical lists neither Description nor Document_ID; it has DisplayName and
			/// the six columns Diagnosis to DoctorRef instead.
			/// </summary>
			public const string Disk_Version_ID = nameof(Disk_Version_ID);
			public const string Matter_ID = nameof(Matter_ID);
			public const string DisplayName = nameof(DisplayName);
			public const string Diagnosis = nameof(Diagnosis);
			public const string Procedure = nameof(Procedure);
			public const string Bill = nameof(Bill);
			public const string PaidBy = nameof(PaidBy);
			public const string Treatment = nameof(Treatment);
			public const string DoctorRef = nameof(DoctorRef);
			public const string List = nameof(List);
		}

		internal static class Documents_Memo
		{
			/// <summary>
			/// Documents_Memo is the shortest table class, with four members. Its Matter_ID holds
			/// "Matter_ID", as do those of Documents_Mail, Documents_Pleadings and
			/// Documents_Medical.
			/// </summary>
			public const string Memo_ID = nameof(Memo_ID);
			public const string Matter_ID = nameof(Matter_ID);
			public const string Description = nameof(Description);
			public const string List = nameof(List);
		}
	}
}

namespace UniversalMigrator.Extract.TrialWorks.Legacy
{
	/// <summary>
	/// The queries and column names of the matter note and matter style rows.
	/// </summary>
	internal static class TrialWorksStrings
	{
		/// <summary>
		/// Each name starts with its record type's name, MatterNote_Note_ or
		/// MatterCustomFieldValue_Style_, both in the legacy database's list. So one flat class
		/// holds two record types' constants without a clash, and MatterNote_Note_Id and
		/// MatterCustomFieldValue_Style_Id stay distinct.
		/// </summary>
		public const string MatterNote_Note_Id = nameof(MatterNote_Note_Id);
		/// <summary>
		/// The two matter id columns end in _CaseTable and _Intake, the same endings as the
		/// Matter_CaseTable and Matter_Intake record types; they are separate constants with
		/// separate texts.
		/// </summary>
		public const string MatterNote_Note_MatterId_CaseTable = nameof(MatterNote_Note_MatterId_CaseTable);
		public const string MatterNote_Note_MatterId_Intake = nameof(MatterNote_Note_MatterId_Intake);
		public const string MatterNote_Note_Date = nameof(MatterNote_Note_Date);
		public const string MatterNote_Note_Subject = nameof(MatterNote_Note_Subject);
		public const string MatterNote_Note_Description = nameof(MatterNote_Note_Description);
		/// <summary>
		/// The note's audit columns name people through Created_By_Name and Updated_By_Name.
		/// Besides MatterNote_Note_Date, there is only an updated-at column and no created-at one.
		/// </summary>
		public const string MatterNote_Note_Created_By_Name = nameof(MatterNote_Note_Created_By_Name);
		public const string MatterNote_Note_Updated_At = nameof(MatterNote_Note_Updated_At);
		public const string MatterNote_Note_Updated_By_Name = nameof(MatterNote_Note_Updated_By_Name);
		/// <summary>
		/// MatterNote_Note_Query closes the note group, and MatterCustomFieldValue_Style_Query
		/// closes the style group in the same way.
		/// </summary>
		public const string MatterNote_Note_Query = nameof(MatterNote_Note_Query);
		public const string MatterCustomFieldValue_Style_Id = nameof(MatterCustomFieldValue_Style_Id);
		public const string MatterCustomFieldValue_Style_MatterId = nameof(MatterCustomFieldValue_Style_MatterId);
		/// <summary>
		/// After its Id and MatterId, the style group lists twenty value columns, from
		/// Plaintiff_Name to Arbitrator_Name, in no alphabetical order.
		/// </summary>
		public const string MatterCustomFieldValue_Style_Plaintiff_Name = nameof(MatterCustomFieldValue_Style_Plaintiff_Name);
		public const string MatterCustomFieldValue_Style_Defendant_Name = nameof(MatterCustomFieldValue_Style_Defendant_Name);
		public const string MatterCustomFieldValue_Style_CourtCase_Number = nameof(MatterCustomFieldValue_Style_CourtCase_Number);
		public const string MatterCustomFieldValue_Style_CourtCase_Title = nameof(MatterCustomFieldValue_Style_CourtCase_Title);
		public const string MatterCustomFieldValue_Style_CourtCase_Caption = nameof(MatterCustomFieldValue_Style_CourtCase_Caption);
		public const string MatterCustomFieldValue_Style_Judge_Name = nameof(MatterCustomFieldValue_Style_Judge_Name);
		public const string MatterCustomFieldValue_Style_Court_Address = nameof(MatterCustomFieldValue_Style_Court_Address);
		public const string MatterCustomFieldValue_Style_CourtCase_Jurisdiction = nameof(MatterCustomFieldValue_Style_CourtCase_Jurisdiction);
		public const string MatterCustomFieldValue_Style_Court_RoomNumber = nameof(MatterCustomFieldValue_Style_Court_RoomNumber);
		public const string MatterCustomFieldValue_Style_ThirdParty_Name = nameof(MatterCustomFieldValue_Style_ThirdParty_Name);
		public const string MatterCustomFieldValue_Style_ThirdPartyDefendant_Name = nameof(MatterCustomFieldValue_Style_ThirdPartyDefendant_Name);
		public const string MatterCustomFieldValue_Style_ThirdParty_CaseNumber = nameof(MatterCustomFieldValue_Style_ThirdParty_CaseNumber);
		public const string MatterCustomFieldValue_Style_Court_City = nameof(MatterCustomFieldValue_Style_Court_City);
		public const string MatterCustomFieldValue_Style_Clerk_Name = nameof(MatterCustomFieldValue_Style_Clerk_Name);
		public const string MatterCustomFieldValue_Style_Coordinator_Name = nameof(MatterCustomFieldValue_Style_Coordinator_Name);
		public const string MatterCustomFieldValue_Style_Court_Name = nameof(MatterCustomFieldValue_Style_Court_Name);
		public const string MatterCustomFieldValue_Style_Court_Division = nameof(MatterCustomFieldValue_Style_Court_Division);
		public const string MatterCustomFieldValue_Style_Court_Region = nameof(MatterCustomFieldValue_Style_Court_Region);
		public const string MatterCustomFieldValue_Style_Court_PostalCode = nameof(MatterCustomFieldValue_Style_Court_PostalCode);
		public const string MatterCustomFieldValue_Style_Arbitrator_Name = nameof(MatterCustomFieldValue_Style_Arbitrator_Name);
		public const string MatterCustomFieldValue_Style_Query = nameof(MatterCustomFieldValue_Style_Query);
	}

	/// <summary>
	/// The queries of the opposing attorney, document category and document rows, and the texts
	/// their rows carry.
	/// </summary>
	internal static class Sql
	{
		/// <summary>
		/// This Sql is UniversalMigrator.Extract.TrialWorks.Legacy.Sql, a separate type from the
		/// ObleLin Sql even though both are named Sql inside a Legacy namespace. This one is flat,
		/// with no nested class.
		/// </summary>
		public const string OtherLinkName = nameof(OtherLinkName);
		/// <summary>
		/// AppealDocuments, ContactDocuments and AncillaryDocuments echo the Documents_Appeals,
		/// Documents_ContactDocuments and Documents_Ancillary record types of the legacy database's
		/// list, with the words reversed.
		/// </summary>
		public const string AppealDocuments = nameof(AppealDocuments);
		public const string OtherAttorneys = nameof(OtherAttorneys);
		/// <summary>
		/// ContactDocumentsCreatedBy begins with the text of ContactDocuments but is a separate,
		/// longer string; only an exact comparison tells them apart.
		/// </summary>
		public const string ContactDocumentsCreatedBy = nameof(ContactDocumentsCreatedBy);
		public const string ContactDocuments = nameof(ContactDocuments);
		public const string AncillaryDocuments = nameof(AncillaryDocuments);
		public const string DocumentCategories = nameof(DocumentCategories);
	}
}

namespace UniversalMigrator.Extract.TrialWorks.Legacy
{
	/// <summary>
	/// The column names of the matter rows.
	/// </summary>
	internal static class Literals
	{
		/// <summary>
		/// Literals, LegacyText, schema and DocumentColumnNames sit in a second block of the same
		/// namespace, so they join TrialWorksStrings and Sql there. Literals exposes methods, not
		/// constants. Each call returns the same interned literal, but a call is not a constant
		/// expression, so these cannot be case labels, attribute arguments or parts of a const.
		/// </summary>
		public static string Matter_Id() => nameof(Matter_Id);
		public static string Matter_PracticeAreaId() => nameof(Matter_PracticeAreaId);
		public static string Matter_OfficeId() => nameof(Matter_OfficeId);
		public static string Matter_Stage() => nameof(Matter_Stage);
		public static string Matter_Archived() => nameof(Matter_Archived);
		public static string Matter_DisplayNumber() => nameof(Matter_DisplayNumber);
		public static string Matter_Subject() => nameof(Matter_Subject);
		public static string Matter_Description() => nameof(Matter_Description);
		public static string Matter_Location() => nameof(Matter_Location);
		public static string Matter_Custom_AccountNumber() => nameof(Matter_Custom_AccountNumber);
		/// <summary>
		/// Matter_Status0_ to Matter_Status3_ repeat Subject, Description and Date for four
		/// numbered slots, 0 to 3, twelve methods in all.
		/// </summary>
		public static string Matter_Status0_Subject() => nameof(Matter_Status0_Subject);
		public static string Matter_Status0_Description() => nameof(Matter_Status0_Description);
		public static string Matter_Status0_Date() => nameof(Matter_Status0_Date);
		public static string Matter_Status1_Subject() => nameof(Matter_Status1_Subject);
		public static string Matter_Status1_Description() => nameof(Matter_Status1_Description);
		public static string Matter_Status1_Date() => nameof(Matter_Status1_Date);
		public static string Matter_Status2_Subject() => nameof(Matter_Status2_Subject);
		public static string Matter_Status2_Description() => nameof(Matter_Status2_Description);
		public static string Matter_Status2_Date() => nameof(Matter_Status2_Date);
		public static string Matter_Status3_Subject() => nameof(Matter_Status3_Subject);
		public static string Matter_Status3_Description() => nameof(Matter_Status3_Description);
		public static string Matter_Status3_Date() => nameof(Matter_Status3_Date);
		/// <summary>
		/// Matter_User_ has six methods: Atty, Billing, Div and Rainmaker here, and Supervisor and
		/// Secretary after the Custom_Referral ones, so the group is not contiguous.
		/// </summary>
		public static string Matter_User_Atty() => nameof(Matter_User_Atty);
		public static string Matter_User_Billing() => nameof(Matter_User_Billing);
		public static string Matter_User_Div() => nameof(Matter_User_Div);
		public static string Matter_User_Rainmaker() => nameof(Matter_User_Rainmaker);
		public static string Matter_Custom_Referral1() => nameof(Matter_Custom_Referral1);
		public static string Matter_Custom_Referral2() => nameof(Matter_Custom_Referral2);
		public static string Matter_Custom_Referral3() => nameof(Matter_Custom_Referral3);
		public static string Matter_Custom_Referral_Secondary() => nameof(Matter_Custom_Referral_Secondary);
		public static string Matter_User_Supervisor() => nameof(Matter_User_Supervisor);
		public static string Matter_User_Secretary() => nameof(Matter_User_Secretary);
		/// <summary>
		/// The Matter_Timeline_ methods run from CalendarCall to ContractCourtApproved, 81 in all.
		/// Each returns its own identifier, so Matter_Timeline_SOL() returns "Matter_Timeline_SOL".
		/// </summary>
		public static string Matter_Timeline_CalendarCall() => nameof(Matter_Timeline_CalendarCall);
		public static string Matter_Timeline_Mediated() => nameof(Matter_Timeline_Mediated);
		public static string Matter_Timeline_Represented() => nameof(Matter_Timeline_Represented);
		public static string Matter_Timeline_Filed() => nameof(Matter_Timeline_Filed);
		public static string Matter_Timeline_Trial_Primary() => nameof(Matter_Timeline_Trial_Primary);
		public static string Matter_Timeline_Trial_Secondary() => nameof(Matter_Timeline_Trial_Secondary);
		public static string Matter_Timeline_PTC() => nameof(Matter_Timeline_PTC);
		public static string Matter_Timeline_Discovery_Cutoff() => nameof(Matter_Timeline_Discovery_Cutoff);
		public static string Matter_Timeline_Expert() => nameof(Matter_Timeline_Expert);
		public static string Matter_Timeline_LazyWitness() => nameof(Matter_Timeline_LazyWitness);
		public static string Matter_Timeline_JuryInstructions() => nameof(Matter_Timeline_JuryInstructions);
		public static string Matter_Timeline_Exhibits() => nameof(Matter_Timeline_Exhibits);
		public static string Matter_Timeline_TrialBrief() => nameof(Matter_Timeline_TrialBrief);
		public static string Matter_Timeline_Summary_Judgement_Motion() => nameof(Matter_Timeline_Summary_Judgement_Motion);
		public static string Matter_Timeline_Deposition() => nameof(Matter_Timeline_Deposition);
		public static string Matter_Timeline_Settlement() => nameof(Matter_Timeline_Settlement);
		public static string Matter_Timeline_Arbitration() => nameof(Matter_Timeline_Arbitration);
		public static string Matter_Timeline_SettlementExpected() => nameof(Matter_Timeline_SettlementExpected);
		public static string Matter_Timeline_Assigned() => nameof(Matter_Timeline_Assigned);
		public static string Matter_Timeline_Consent() => nameof(Matter_Timeline_Consent);
		public static string Matter_Timeline_Closed() => nameof(Matter_Timeline_Closed);
		public static string Matter_Timeline_NoteOfIssue() => nameof(Matter_Timeline_NoteOfIssue);
		public static string Matter_Timeline_StatusConference() => nameof(Matter_Timeline_StatusConference);
		public static string Matter_Timeline_DiscoveryConference() => nameof(Matter_Timeline_DiscoveryConference);
		public static string Matter_Timeline_Release_SentToClient() => nameof(Matter_Timeline_Release_SentToClient);
		public static string Matter_Timeline_Release_SentToInsurance() => nameof(Matter_Timeline_Release_SentToInsurance);
		public static string Matter_Timeline_CaseManagementConference() => nameof(Matter_Timeline_CaseManagementConference);
		public static string Matter_Timeline_FirstClientMeeting() => nameof(Matter_Timeline_FirstClientMeeting);
		public static string Matter_Timeline_Stored() => nameof(Matter_Timeline_Stored);
		public static string Matter_Timeline_Billed_Final() => nameof(Matter_Timeline_Billed_Final);
		public static string Matter_Timeline_InformationalStatement() => nameof(Matter_Timeline_InformationalStatement);
		public static string Matter_Timeline_IMECompleted() => nameof(Matter_Timeline_IMECompleted);
		public static string Matter_Timeline_JuryInstructionSpVerdictDeadline() => nameof(Matter_Timeline_JuryInstructionSpVerdictDeadline);
		public static string Matter_Timeline_AddPartiesJoined() => nameof(Matter_Timeline_AddPartiesJoined);
		public static string Matter_Timeline_InformCourtofMediator() => nameof(Matter_Timeline_InformCourtofMediator);
		public static string Matter_Timeline_StatementOfCase() => nameof(Matter_Timeline_StatementOfCase);
		public static string Matter_Timeline_MediationDeadline() => nameof(Matter_Timeline_MediationDeadline);
		public static string Matter_Timeline_DispMotionsScheduled() => nameof(Matter_Timeline_DispMotionsScheduled);
		public static string Matter_Timeline_BindingArbitrationDate() => nameof(Matter_Timeline_BindingArbitrationDate);
		public static string Matter_Timeline_NonDispMotionsSch() => nameof(Matter_Timeline_NonDispMotionsSch);
		public static string Matter_Timeline_Planitif_Experts_Disclosed() => nameof(Matter_Timeline_Planitif_Experts_Disclosed);
		public static string Matter_Timeline_DispMotionsHeard() => nameof(Matter_Timeline_DispMotionsHeard);
		public static string Matter_Timeline_Defense_Experts_Disclosed() => nameof(Matter_Timeline_Defense_Experts_Disclosed);
		public static string Matter_Timeline_NonDispMotionsheard() => nameof(Matter_Timeline_NonDispMotionsheard);
		public static string Matter_Timeline_WitnessExhibitDeadline() => nameof(Matter_Timeline_WitnessExhibitDeadline);
		public static string Matter_Timeline_NoticedforTrial() => nameof(Matter_Timeline_NoticedforTrial);
		public static string Matter_Timeline_JuryTrial() => nameof(Matter_Timeline_JuryTrial);
		public static string Matter_Timeline_AppealDate() => nameof(Matter_Timeline_AppealDate);
		public static string Matter_Timeline_MotionsToLimine() => nameof(Matter_Timeline_MotionsToLimine);
		public static string Matter_Timeline_SOL() => nameof(Matter_Timeline_SOL);
		public static string Matter_Timeline_OpenEstate() => nameof(Matter_Timeline_OpenEstate);
		public static string Matter_Timeline_LettersOfAuthority() => nameof(Matter_Timeline_LettersOfAuthority);
		public static string Matter_Timeline_NoticeOfContAdmin() => nameof(Matter_Timeline_NoticeOfContAdmin);
		public static string Matter_Timeline_NoticeOfIntent() => nameof(Matter_Timeline_NoticeOfIntent);
		public static string Matter_Timeline_InterestedPartyNotice() => nameof(Matter_Timeline_InterestedPartyNotice);
		public static string Matter_Timeline_SchedulingConfDate() => nameof(Matter_Timeline_SchedulingConfDate);
		public static string Matter_Timeline_TrialWitnessDisclosure() => nameof(Matter_Timeline_TrialWitnessDisclosure);
		/// <summary>
		/// Matter_Timeline_AddlPartiesJoined and Matter_Timeline_AddPartiesJoined differ by one
		/// letter and return different strings, so each names its own column.
		/// </summary>
		public static string Matter_Timeline_AddlPartiesJoined() => nameof(Matter_Timeline_AddlPartiesJoined);
		public static string Matter_Timeline_MotionsToAmendPleadings() => nameof(Matter_Timeline_MotionsToAmendPleadings);
		public static string Matter_Timeline_DiscoveryMotionCutOff() => nameof(Matter_Timeline_DiscoveryMotionCutOff);
		public static string Matter_Timeline_SDMotionsBasedOnPleadings() => nameof(Matter_Timeline_SDMotionsBasedOnPleadings);
		public static string Matter_Timeline_CaseEvaluationDate() => nameof(Matter_Timeline_CaseEvaluationDate);
		public static string Matter_Timeline_ADRDate() => nameof(Matter_Timeline_ADRDate);
		public static string Matter_Timeline_MediationBriefDue() => nameof(Matter_Timeline_MediationBriefDue);
		public static string Matter_Timeline_SettlementConfDate() => nameof(Matter_Timeline_SettlementConfDate);
		public static string Matter_Timeline_VoirDireQuestions() => nameof(Matter_Timeline_VoirDireQuestions);
		public static string Matter_Timeline_MandatoryDisclosureUSDC() => nameof(Matter_Timeline_MandatoryDisclosureUSDC);
		public static string Matter_Timeline_GovernmentNoticeUSDC() => nameof(Matter_Timeline_GovernmentNoticeUSDC);
		public static string Matter_Timeline_ExpertReportUSDC() => nameof(Matter_Timeline_ExpertReportUSDC);
		public static string Matter_Timeline_PretialSchedulingOrder() => nameof(Matter_Timeline_PretialSchedulingOrder);
		public static string Matter_Timeline_InformCourtOfSettlement() => nameof(Matter_Timeline_InformCourtOfSettlement);
		public static string Matter_Timeline_GrierDate() => nameof(Matter_Timeline_GrierDate);
		public static string Matter_Timeline_RosenDate() => nameof(Matter_Timeline_RosenDate);
		public static string Matter_Timeline_OtherDate() => nameof(Matter_Timeline_OtherDate);
		public static string Matter_Timeline_IODueDate() => nameof(Matter_Timeline_IODueDate);
		public static string Matter_Timeline_HearingConcluded() => nameof(Matter_Timeline_HearingConcluded);
		public static string Matter_Timeline_IOEnteredDate() => nameof(Matter_Timeline_IOEnteredDate);
		public static string Matter_Timeline_IOFinalDate() => nameof(Matter_Timeline_IOFinalDate);
		public static string Matter_Timeline_IORCDate() => nameof(Matter_Timeline_IORCDate);
		public static string Matter_Timeline_HearingDate() => nameof(Matter_Timeline_HearingDate);
		public static string Matter_Timeline_ContractCourtApproved() => nameof(Matter_Timeline_ContractCourtApproved);
		/// <summary>
		/// The methods for the creating and updating user logins and the two timestamps come after
		/// the timeline, and Matter_CaseTable_Query ends the class. The last one's prefix is the
		/// Matter_CaseTable record type's name rather than Matter_.
		/// </summary>
		public static string Matter_CreatedBy_UserLoginId() => nameof(Matter_CreatedBy_UserLoginId);
		public static string Matter_UpdatedBy_UserLoginId() => nameof(Matter_UpdatedBy_UserLoginId);
		public static string Matter_Created_At() => nameof(Matter_Created_At);
		public static string Matter_Updated_At() => nameof(Matter_Updated_At);
		/// <summary>
		/// Matter_CaseTable_Query() returns "Matter_CaseTable_Query". Unlike the _Query constants
		/// of TrialWorksStrings, it is a method, so it cannot be a case label.
		/// </summary>
		public static string Matter_CaseTable_Query() => nameof(Matter_CaseTable_Query);
	}

	/// <summary>
	/// The column names of the adverse party rows.
	/// </summary>
	internal static class LegacyText
	{
		/// <summary>
		/// LegacyText also exposes methods. Id() returns "Id", the same text as schema.Id, so the
		/// two are equal strings even though one is a call and the other a constant.
		/// </summary>
		public static string Id() => nameof(Id);
		public static string MatterId() => nameof(MatterId);
		public static string ContactId_Contacts() => nameof(ContactId_Contacts);
		public static string Type() => nameof(Type);
		public static string IsPlaintiff() => nameof(IsPlaintiff);
		public static string IsDefendant() => nameof(IsDefendant);
		public static string Work_Company() => nameof(Work_Company);
		public static string Work_Title() => nameof(Work_Title);
		public static string FirstName() => nameof(FirstName);
		public static string MiddleName() => nameof(MiddleName);
		public static string LastName() => nameof(LastName);
		/// <summary>
		/// The address comes as five methods, Address_Lines to Address_Country, each returning its
		/// own name.
		/// </summary>
		public static string Address_Lines() => nameof(Address_Lines);
		public static string Address_City() => nameof(Address_City);
		public static string Address_Region() => nameof(Address_Region);
		public static string Address_PostalCode() => nameof(Address_PostalCode);
		public static string Address_Country() => nameof(Address_Country);
		/// <summary>
		/// Phone_Work_Extension returns a separate text from Phone_Work, though it begins with it.
		/// </summary>
		public static string Phone_Work() => nameof(Phone_Work);
		public static string Phone_Work_Extension() => nameof(Phone_Work_Extension);
		public static string Phone_Fax() => nameof(Phone_Fax);
		public static string Email_Primary() => nameof(Email_Primary);
		public static string Notes() => nameof(Notes);
		/// <summary>
		/// The four Custom_ methods sit after Notes and before the Sql one; each returns its own
		/// name, so Custom_SSN() returns "Custom_SSN".
		/// </summary>
		public static string Custom_DOB() => nameof(Custom_DOB);
		public static string Custom_DOD() => nameof(Custom_DOD);
		public static string Custom_SSN() => nameof(Custom_SSN);
		public static string Custom_DriversLicenseNumber() => nameof(Custom_DriversLicenseNumber);
		/// <summary>
		/// Contact_AdverseParty_Sql is the only member whose prefix is a record type's name,
		/// Contact_AdverseParty from the legacy database's list.
		/// </summary>
		public static string Contact_AdverseParty_Sql() => nameof(Contact_AdverseParty_Sql);
	}

	/// <summary>
	/// The column names of the contact rows.
	/// </summary>
	internal static class schema
	{
		/// <summary>
		/// schema, lower case as written, mixes constants with one method: the constants can serve
		/// as case labels, while ListTable() cannot.
		/// </summary>
		public const string Id = nameof(Id);
		public const string ClientId = nameof(ClientId);
		public const string MatterId = nameof(MatterId);
		public const string PR_REL_TYPE = nameof(PR_REL_TYPE);
		public const string WC_CO = nameof(WC_CO);
		public const string WC_TITLE = nameof(WC_TITLE);
		public const string PR_PREFIX = nameof(PR_PREFIX);
		public const string PR_FRST = nameof(PR_FRST);
		public const string PR_MIDDLE = nameof(PR_MIDDLE);
		public const string PR_LAST = nameof(PR_LAST);
		public const string PR_SUFFIX = nameof(PR_SUFFIX);
		public const string PR_HO_ADD_LN = nameof(PR_HO_ADD_LN);
		public const string PR_HO_CITY = nameof(PR_HO_CITY);
		public const string PR_HO_GLOB_STATE_PROV = nameof(PR_HO_GLOB_STATE_PROV);
		public const string PR_HO_ZIP = nameof(PR_HO_ZIP);
		/// <summary>
		/// Paired columns such as PR_WK_PH and PR_WK_PH2, PR_EMAIL and PR_EMAIL2, or
		/// PR_TOLL_FREE_PHONE and PR_TOLL_FREE_PHONE_EXTENSION hold distinct texts, one being the
		/// other plus a suffix.
		/// </summary>
		public const string PR_WK_PH = nameof(PR_WK_PH);
		public const string PR_WK_PH2 = nameof(PR_WK_PH2);
		public const string PR_CAR_PH = nameof(PR_CAR_PH);
		public const string PR_HO_PH = nameof(PR_HO_PH);
		public const string PR_FAX = nameof(PR_FAX);
		public const string PR_BE_PH = nameof(PR_BE_PH);
		public const string PR_TOLL_FREE_PHONE = nameof(PR_TOLL_FREE_PHONE);
		public const string PR_TOLL_FREE_PHONE_EXTENSION = nameof(PR_TOLL_FREE_PHONE_EXTENSION);
		public const string PR_WEB_SITE = nameof(PR_WEB_SITE);
		public const string PR_EMAIL = nameof(PR_EMAIL);
		public const string PR_EMAIL2 = nameof(PR_EMAIL2);
		public const string PR_NOTE = nameof(PR_NOTE);
		public const string PR_SSN = nameof(PR_SSN);
		public const string PR_DATE_OF_DEATH = nameof(PR_DATE_OF_DEATH);
		/// <summary>
		/// ListTable() returns "ListTable". As a method it runs at each call, rather than being
		/// copied into callers at compile time like the constants above.
		/// </summary>
		public static string ListTable() => nameof(ListTable);
	}

	/// <summary>
	/// The column names of the document and docket assignment rows, each under its alternatives.
	/// </summary>
	internal static class DocumentColumnNames
	{
		/// <summary>
		/// Each property is get-only, with its array built once when the class is first
		/// initialized, and every read returns that same array instance. The alternatives come in
		/// index order, so Ids_Link_Other holds "Ids_Link_Other[0]" then "Ids_Link_Other[1]".
		/// </summary>
		public static string[] Ids_Link_Other { get; } = [$"{nameof(Ids_Link_Other)}[0]", $"{nameof(Ids_Link_Other)}[1]"];
		/// <summary>
		/// Ids_Id is the only name with four alternatives, "Ids_Id[0]" to "Ids_Id[3]". The others
		/// have one or two, so reading Ids_To[1] throws IndexOutOfRangeException.
		/// </summary>
		public static string[] Ids_Id { get; } = [$"{nameof(Ids_Id)}[0]", $"{nameof(Ids_Id)}[1]", $"{nameof(Ids_Id)}[2]", $"{nameof(Ids_Id)}[3]"];
		public static string[] Ids_Parent_MatterId_CaseTable { get; } = [$"{nameof(Ids_Parent_MatterId_CaseTable)}[0]", $"{nameof(Ids_Parent_MatterId_CaseTable)}[1]"];
		public static string[] Ids_Description { get; } = [$"{nameof(Ids_Description)}[0]", $"{nameof(Ids_Description)}[1]"];
		public static string[] Ids_Link_Primary { get; } = [$"{nameof(Ids_Link_Primary)}[0]", $"{nameof(Ids_Link_Primary)}[1]"];
		/// <summary>
		/// Ids_To, Ids_Location, Ids_Party, Ids_Type, Ids_CaseTable_MatterTrackingID and
		/// Ids_AssignedTo have a single alternative each.
		/// </summary>
		public static string[] Ids_To { get; } = [$"{nameof(Ids_To)}[0]"];
		public static string[] Ids_Location { get; } = [$"{nameof(Ids_Location)}[0]"];
		public static string[] Ids_Party { get; } = [$"{nameof(Ids_Party)}[0]"];
		public static string[] Ids_Created_At { get; } = [$"{nameof(Ids_Created_At)}[0]", $"{nameof(Ids_Created_At)}[1]"];
		public static string[] Ids_Created_By_Name { get; } = [$"{nameof(Ids_Created_By_Name)}[0]", $"{nameof(Ids_Created_By_Name)}[1]"];
		public static string[] Ids_Updated_At { get; } = [$"{nameof(Ids_Updated_At)}[0]", $"{nameof(Ids_Updated_At)}[1]"];
		public static string[] Ids_Updated_By_Name { get; } = [$"{nameof(Ids_Updated_By_Name)}[0]", $"{nameof(Ids_Updated_By_Name)}[1]"];
		public static string[] Ids_Type { get; } = [$"{nameof(Ids_Type)}[0]"];
		public static string[] Ids_CaseTable_MatterTrackingID { get; } = [$"{nameof(Ids_CaseTable_MatterTrackingID)}[0]"];
		public static string[] Ids_AssignedTo { get; } = [$"{nameof(Ids_AssignedTo)}[0]"];
	}

	internal partial record Contact_Client
	{
		/// <summary>
		/// The query of the client rows.
		/// </summary>
		private static string GetCommandText() => nameof(GetCommandText);
	}
}

namespace UniversalMigrator.Extract.TrialWorks.Agents
{
	/// <summary>
	/// The parts that tell apart the ids of a contact's phones, e-mail addresses, notes and matter
	/// roles, and the name of an unknown employer.
	/// </summary>
	internal static class IdSuffixes
	{
		/// <summary>
		/// Each part holds its own identifier, so Id_Phone_Fax and
		/// Id_Contact_ContactPhoneFaxuNumber_Suffix are different strings and not interchangeable.
		/// </summary>
		public const string Id_Contact_ContactPhoneFaxuNumber_Suffix = nameof(Id_Contact_ContactPhoneFaxuNumber_Suffix);
		public const string Id_Contact_ContactPhoneWorkuNumber_Suffix = nameof(Id_Contact_ContactPhoneWorkuNumber_Suffix);
		public const string Id_Contact_EmailPrimaryIndex_Suffix = nameof(Id_Contact_EmailPrimaryIndex_Suffix);
		public const string Id_Contact_Notes_Suffix = nameof(Id_Contact_Notes_Suffix);
		/// <summary>
		/// The four Id_MatterParticipatingContact_ parts are distinct, so the adverse party,
		/// adverse party type, plaintiff and defendant roles each get a text of their own.
		/// </summary>
		public const string Id_MatterParticipatingContact_AdverseParty_Role_Suffix = nameof(Id_MatterParticipatingContact_AdverseParty_Role_Suffix);
		public const string Id_MatterParticipatingContact_AdverseParty_Type_Role_Suffix = nameof(Id_MatterParticipatingContact_AdverseParty_Type_Role_Suffix);
		public const string Id_MatterParticipatingContact_Plaintiff_Role_Suffix = nameof(Id_MatterParticipatingContact_Plaintiff_Role_Suffix);
		public const string Id_MatterParticipatingContact_Defendant_Role_Suffix = nameof(Id_MatterParticipatingContact_Defendant_Role_Suffix);
		public const string Id_Unknown = nameof(Id_Unknown);
		/// <summary>
		/// The six Id_Phone_ parts, Car, Fax, Home, Work, Pager and TollFree, give six distinct
		/// texts.
		/// </summary>
		public const string Id_Phone_Car = nameof(Id_Phone_Car);
		public const string Id_Phone_Fax = nameof(Id_Phone_Fax);
		public const string Id_Phone_Home = nameof(Id_Phone_Home);
		public const string Id_Phone_Work = nameof(Id_Phone_Work);
		public const string Id_Phone_Pager = nameof(Id_Phone_Pager);
		public const string Id_Phone_TollFree = nameof(Id_Phone_TollFree);
		/// <summary>
		/// Id_Email_Primary, Id_Email_Other and Id_Note_Notes close the list; Id_Email_Primary
		/// differs from Id_Contact_EmailPrimaryIndex_Suffix.
		/// </summary>
		public const string Id_Email_Primary = nameof(Id_Email_Primary);
		public const string Id_Email_Other = nameof(Id_Email_Other);
		public const string Id_Note_Notes = nameof(Id_Note_Notes);
	}

	/// <summary>
	/// The id of the invoice that written-off work stands against.
	/// </summary>
	internal static class WriteOffServices
	{
		/// <summary>
		/// Every call returns the same "Id_Invoice_Credit", so all callers name one invoice id.
		/// </summary>
		public static string Id_Invoice_Credit() => nameof(Id_Invoice_Credit);
	}

	internal static class HarnessMatterCategory
	{
		/// <summary>
		/// An identifier cannot begin with a digit, so the leading underscore is part of the name,
		/// and nameof keeps it. The value is "_99___MIGRATION_FAILURES", with three underscores
		/// after 99.
		/// </summary>
		public const string _99___MIGRATION_FAILURES = nameof(_99___MIGRATION_FAILURES);
	}

	internal static class NoteSecondaryIds
	{
		/// <summary>
		/// Four distinct texts, CaseStatus0 to CaseStatus3, numbered 0 to 3 as the Matter_Status0_
		/// to Matter_Status3_ methods of Literals are.
		/// </summary>
		public const string CaseStatus0 = nameof(CaseStatus0);
		public const string CaseStatus1 = nameof(CaseStatus1);
		public const string CaseStatus2 = nameof(CaseStatus2);
		public const string CaseStatus3 = nameof(CaseStatus3);
	}

	internal static class UserRole
	{
		/// <summary>
		/// Six role texts, each its own identifier, so Attorney holds "Attorney"; being constants,
		/// they can label switch cases on a role string.
		/// </summary>
		public const string Attorney = nameof(Attorney);
		public const string BillingManager = nameof(BillingManager);
		public const string Administrator = nameof(Administrator);
		public const string Rainmaker = nameof(Rainmaker);
		public const string Secretary = nameof(Secretary);
		public const string Supervisor = nameof(Supervisor);
	}

	internal static class MatterParticipation
	{
		/// <summary>
		/// RepresentingAttorney holds "RepresentingAttorney", a different string from
		/// UserRole.Attorney, so the two never compare equal.
		/// </summary>
		public const string RepresentingAttorney = nameof(RepresentingAttorney);
	}

	internal static class NotePacketIds
	{
		/// <summary>
		/// NotePacketIds.IntakeNotes and MatterPacketExtensions.IntakeNotes both hold
		/// "IntakeNotes", so they are equal strings reached through different classes.
		/// </summary>
		public const string IntakeNotes = nameof(IntakeNotes);
	}

	internal static class MatterPacketExtensions
	{
		public const string IntakeNotes = nameof(IntakeNotes);
	}

	internal static class MatterParticipatingContactPacketIds
	{
		/// <summary>
		/// InjuredParty holds "InjuredParty" and is the only member of its class.
		/// </summary>
		public const string InjuredParty = nameof(InjuredParty);
	}

	internal static class UnmappedRelationshipPacketIds
	{
		/// <summary>
		/// UnmappedRelationshipPacketIds.MatterAsUnmappedRelationship and
		/// IdMemberValueKinds.MatterAsUnmappedRelationship both hold
		/// "MatterAsUnmappedRelationship", so they compare equal.
		/// </summary>
		public const string MatterAsUnmappedRelationship = nameof(MatterAsUnmappedRelationship);
	}

	internal static class IdMemberValueKinds
	{
		public const string MatterAsUnmappedRelationship = nameof(MatterAsUnmappedRelationship);
	}
}
