/*
 * Holds one row of a legacy matter table as an immutable record and reads such rows from a
 * database. ListAsync hands the connection details, the query text from Literals and the private
 * Parser delegate to LegacyParser.ListAsync, which returns the records as an async stream. Parser
 * builds each record in a single object initializer, reading every column through the
 * DataReaderParserContext helpers by the column names that Literals supplies. The numeric stage
 * code is mapped to Matter_CaseTable_Stage. All Timeline dates and Updated_At are also passed
 * through OldIsNull after parsing; the four Status dates and Created_At are not.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TrialWorks.Legacy {
	/// <summary>
	/// Derives from LegacyRecord&lt;long&gt;, so the Id that Parser assigns comes from TryParseLong
	/// on the matter id column. Every property here is required and init-only, so any object
	/// initializer must set all of them or the build fails. That ties this list to Parser: adding a
	/// property means adding its assignment there too. As a record class, instances compare by
	/// value across these properties, so two separately built rows with the same contents are
	/// equal.
	/// </summary>
	internal record class Matter_CaseTable
		: LegacyRecord<long> {
		/// <summary>
		/// PracticeAreaId and OfficeId are kept as strings, not parsed to numbers. Like every plain
		/// text column in Parser, they are read with TryParseString and a true second argument, so
		/// empty or missing values are handled however that helper handles them for that flag.
		/// </summary>
		public required string PracticeAreaId { get; init; }
		public required string OfficeId { get; init; }
		/// <summary>
		/// Parser reads the stage column with TryParseLong and maps codes 0 through 8 to named
		/// members, with 0 giving None; any other code falls to Unknown. For example, a stored 3
		/// becomes Closed and 8 becomes Settled, while 9 or -1 both become Unknown. None and
		/// Unknown therefore stay distinct: the first is an explicit zero, the second an
		/// unrecognised value. A new code in the source data needs its own switch arm, or it
		/// silently lands in Unknown.
		/// </summary>
		public required Matter_CaseTable_Stage Stage { get; init; }
		/// <summary>
		/// Read with TryParseBool and assigned as returned, with no mapping step.
		/// </summary>
		public required bool Archived { get; init; }
		/// <summary>
		/// Subject is the one value the debugger display adds beyond what the base record shows, so
		/// it is what identifies a matter when inspecting records while debugging.
		/// </summary>
		public required string Subject { get; init; }
		/// <summary>
		/// Read as a string rather than a number, so Parser applies no numeric conversion to it.
		/// </summary>
		public required string DisplayNumber { get; init; }
		/// <summary>
		/// The four Status groups, 0 to 3, each carry a subject, a description and a nullable date.
		/// Their dates come straight from TryParseDateTime without the OldIsNull step used on
		/// Timeline dates. A value that OldIsNull would change on a Timeline field is therefore
		/// kept here exactly as parsed.
		/// </summary>
		public required string Status0_Subject { get; init; }
		public required string Status0_Description { get; init; }
		/// <summary>
		/// Filled directly from TryParseDateTime with no further step, unlike the Timeline dates
		/// below.
		/// </summary>
		public required DateTime? Status0_Date { get; init; }
		public required string Status1_Subject { get; init; }
		public required string Status1_Description { get; init; }
		public required DateTime? Status1_Date { get; init; }
		public required string Status2_Subject { get; init; }
		public required string Status2_Description { get; init; }
		public required DateTime? Status2_Date { get; init; }
		public required string Status3_Subject { get; init; }
		public required string Status3_Description { get; init; }
		public required DateTime? Status3_Date { get; init; }
		/// <summary>
		/// The User_ and Custom_Referral columns are stored as plain strings, not resolved to other
		/// records here. Parser assigns them in a different order than they are declared. The
		/// initializer runs its assignments in its own textual order, so the sequence of Context
		/// calls follows Parser, not this list.
		/// </summary>
		public required string User_Div { get; init; }
		public required string User_Supervisor { get; init; }
		public required string User_Billing { get; init; }
		public required string Custom_Referral1 { get; init; }
		public required string Custom_Referral2 { get; init; }
		public required string Custom_Referral3 { get; init; }
		public required string Custom_Referral_Secondary { get; init; }
		public required string User_Atty { get; init; }
		public required string User_Secretary { get; init; }
		public required string User_Rainmaker { get; init; }
		/// <summary>
		/// From here to Timeline_ContractCourtApproved, every property is a nullable date read with
		/// TryParseDateTime and then passed through OldIsNull, the same two steps each time. A new
		/// timeline date should follow that pattern. It also needs a column name in Literals and
		/// its own line in Parser, since required init properties cannot be left out of the
		/// initializer.
		/// </summary>
		public required DateTime? Timeline_CalendarCall { get; init; }
		public required DateTime? Timeline_Mediated { get; init; }
		public required DateTime? Timeline_Represented { get; init; }
		public required DateTime? Timeline_Filed { get; init; }
		public required DateTime? Timeline_Trial_Primary { get; init; }
		public required DateTime? Timeline_Trial_Secondary { get; init; }
		public required DateTime? Timeline_PTC { get; init; }
		public required DateTime? Timeline_Discovery_Cutoff { get; init; }
		public required DateTime? Timeline_Expert { get; init; }
		public required DateTime? Timeline_LazyWitness { get; init; }
		public required DateTime? Timeline_JuryInstructions { get; init; }
		public required DateTime? Timeline_Exhibits { get; init; }
		public required DateTime? Timeline_TrialBrief { get; init; }
		public required DateTime? Timeline_Summary_Judgement_Motion { get; init; }
		public required DateTime? Timeline_Deposition { get; init; }
		public required DateTime? Timeline_Settlement { get; init; }
		public required DateTime? Timeline_Arbitration { get; init; }
		public required DateTime? Timeline_SettlementExpected { get; init; }
		public required DateTime? Timeline_Assigned { get; init; }
		public required DateTime? Timeline_Consent { get; init; }
		public required DateTime? Timeline_Closed { get; init; }
		public required DateTime? Timeline_NoteOfIssue { get; init; }
		public required DateTime? Timeline_StatusConference { get; init; }
		public required DateTime? Timeline_DiscoveryConference { get; init; }
		public required DateTime? Timeline_Release_SentToClient { get; init; }
		public required DateTime? Timeline_Release_SentToInsurance { get; init; }
		public required DateTime? Timeline_CaseManagementConference { get; init; }
		public required DateTime? Timeline_FirstClientMeeting { get; init; }
		public required DateTime? Timeline_Stored { get; init; }
		public required DateTime? Timeline_Billed_Final { get; init; }
		public required DateTime? Timeline_InformationalStatement { get; init; }
		public required DateTime? Timeline_IMECompleted { get; init; }
		public required DateTime? Timeline_JuryInstructionSpVerdictDeadline { get; init; }
		public required DateTime? Timeline_AddPartiesJoined { get; init; }
		public required DateTime? Timeline_InformCourtofMediator { get; init; }
		public required DateTime? Timeline_StatementOfCase { get; init; }
		public required DateTime? Timeline_MediationDeadline { get; init; }
		public required DateTime? Timeline_DispMotionsScheduled { get; init; }
		public required DateTime? Timeline_BindingArbitrationDate { get; init; }
		public required DateTime? Timeline_NonDispMotionsSch { get; init; }
		public required DateTime? Timeline_Planitif_Experts_Disclosed { get; init; }
		public required DateTime? Timeline_DispMotionsHeard { get; init; }
		public required DateTime? Timeline_Defense_Experts_Disclosed { get; init; }
		public required DateTime? Timeline_NonDispMotionsheard { get; init; }
		public required DateTime? Timeline_WitnessExhibitDeadline { get; init; }
		public required DateTime? Timeline_NoticedforTrial { get; init; }
		public required DateTime? Timeline_JuryTrial { get; init; }
		public required DateTime? Timeline_AppealDate { get; init; }
		public required DateTime? Timeline_MotionsToLimine { get; init; }
		/// <summary>
		/// Parser pairs each property with the Literals method of the same suffix, such as
		/// Timeline_SOL with Matter_Timeline_SOL, so a rename should keep the two in step.
		/// </summary>
		public required DateTime? Timeline_SOL { get; init; }
		public required DateTime? Timeline_OpenEstate { get; init; }
		public required DateTime? Timeline_LettersOfAuthority { get; init; }
		public required DateTime? Timeline_NoticeOfContAdmin { get; init; }
		public required DateTime? Timeline_NoticeOfIntent { get; init; }
		public required DateTime? Timeline_InterestedPartyNotice { get; init; }
		public required DateTime? Timeline_SchedulingConfDate { get; init; }
		public required DateTime? Timeline_TrialWitnessDisclosure { get; init; }
		/// <summary>
		/// Timeline_AddPartiesJoined, declared earlier, and Timeline_AddlPartiesJoined are separate
		/// properties read from separate Literals columns. Parser neither merges nor compares them.
		/// </summary>
		public required DateTime? Timeline_AddlPartiesJoined { get; init; }
		public required DateTime? Timeline_MotionsToAmendPleadings { get; init; }
		public required DateTime? Timeline_DiscoveryMotionCutOff { get; init; }
		public required DateTime? Timeline_SDMotionsBasedOnPleadings { get; init; }
		public required DateTime? Timeline_CaseEvaluationDate { get; init; }
		public required DateTime? Timeline_ADRDate { get; init; }
		public required DateTime? Timeline_MediationBriefDue { get; init; }
		public required DateTime? Timeline_SettlementConfDate { get; init; }
		public required DateTime? Timeline_VoirDireQuestions { get; init; }
		public required DateTime? Timeline_MandatoryDisclosureUSDC { get; init; }
		public required DateTime? Timeline_GovernmentNoticeUSDC { get; init; }
		public required DateTime? Timeline_ExpertReportUSDC { get; init; }
		public required DateTime? Timeline_PretialSchedulingOrder { get; init; }
		public required DateTime? Timeline_InformCourtOfSettlement { get; init; }
		public required DateTime? Timeline_GrierDate { get; init; }
		public required DateTime? Timeline_RosenDate { get; init; }
		public required DateTime? Timeline_OtherDate { get; init; }
		public required DateTime? Timeline_IODueDate { get; init; }
		public required DateTime? Timeline_HearingConcluded { get; init; }
		public required DateTime? Timeline_IOEnteredDate { get; init; }
		public required DateTime? Timeline_IOFinalDate { get; init; }
		public required DateTime? Timeline_IORCDate { get; init; }
		public required DateTime? Timeline_HearingDate { get; init; }
		public required DateTime? Timeline_ContractCourtApproved { get; init; }
		/// <summary>
		/// Description and Location are read in Parser's first group of text columns, together with
		/// DisplayNumber, Subject and Custom_AccountNumber, before any Status or User field.
		/// </summary>
		public required string Description { get; init; }
		public required string Location { get; init; }
		/// <summary>
		/// Unlike the other strings, the two user login ids are filled by the dedicated
		/// Context.CreateUser and Context.LastModifiedBy helpers rather than TryParseString. Any
		/// handling specific to these audit columns lives in those helpers.
		/// </summary>
		public required string CreatedBy_UserLoginId { get; init; }
		public required string UpdatedBy_UserLoginId { get; init; }
		/// <summary>
		/// Created_At is the only non-nullable date in the record and is filled by
		/// Context.DateCreated with no OldIsNull step, so it always holds a DateTime value.
		/// Updated_At, by contrast, comes from Context.LastModifiedDate followed by OldIsNull and
		/// may be null.
		/// </summary>
		public required DateTime Created_At { get; init; }
		public required DateTime? Updated_At { get; init; }
		/// <summary>
		/// Declared last but read early in Parser, right after Location, with TryParseString like
		/// the other text fields.
		/// </summary>
		public required string Custom_AccountNumber { get; init; }

		/// <summary>
		/// Starts from the base record's display builder and appends Subject to its Data, so a
		/// record shows in the debugger with the base output followed by its subject.
		/// </summary>
		public override DisplayBuilder
			GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
			base.GetDebuggerDisplayBuilder(Builder)
				.Data.Add(Subject);

		/// <summary>
		/// Builds one record from the values the context exposes, all in a single object
		/// initializer: Id, then the text columns, status groups, user fields, timeline dates and
		/// finally the audit columns. It is private and reaches callers only as the Parser delegate
		/// handed to LegacyParser.ListAsync below. Handling of a missing or malformed column is
		/// left to the Context helpers; Parser itself makes no checks apart from the stage switch.
		/// That switch's discard arm means no stage code can throw here.
		/// </summary>
		private static Matter_CaseTable Parser(
			DataReaderParserContext Context
		) =>
			new() {
				Id = Context.TryParseLong(
					Literals.Matter_Id()
				),
				PracticeAreaId = Context.TryParseString(
					Literals.Matter_PracticeAreaId(),
					true
				),
				OfficeId = Context.TryParseString(
					Literals.Matter_OfficeId(),
					true
				),
				Stage = Context.TryParseLong(
					Literals.Matter_Stage()
				) switch {
					0L => Matter_CaseTable_Stage.None,
					1L => Matter_CaseTable_Stage.UnderConsideration,
					2L => Matter_CaseTable_Stage.Open,
					3L => Matter_CaseTable_Stage.Closed,
					4L => Matter_CaseTable_Stage.Rejected,
					5L => Matter_CaseTable_Stage.ReferredOut,
					6L => Matter_CaseTable_Stage.OnCalendar,
					7L => Matter_CaseTable_Stage.Substitute,
					8L => Matter_CaseTable_Stage.Settled,
					_ => Matter_CaseTable_Stage.Unknown,
				},
				Archived = Context.TryParseBool(
					Literals.Matter_Archived()
				),
				DisplayNumber = Context.TryParseString(
					Literals.Matter_DisplayNumber(),
					true
				),
				Subject = Context.TryParseString(
					Literals.Matter_Subject(),
					true
				),
				Description = Context.TryParseString(
					Literals.Matter_Description(),
					true
				),
				Location = Context.TryParseString(
					Literals.Matter_Location(),
					true
				),
				Custom_AccountNumber = Context.TryParseString(
					Literals.Matter_Custom_AccountNumber(),
					true
				),
				Status0_Subject = Context.TryParseString(
					Literals.Matter_Status0_Subject(),
					true
				),
				Status0_Description = Context.TryParseString(
					Literals.Matter_Status0_Description(),
					true
				),
				Status0_Date = Context.TryParseDateTime(
					Literals.Matter_Status0_Date()
				),
				Status1_Subject = Context.TryParseString(
					Literals.Matter_Status1_Subject(),
					true
				),
				Status1_Description = Context.TryParseString(
					Literals.Matter_Status1_Description(),
					true
				),
				Status1_Date = Context.TryParseDateTime(
					Literals.Matter_Status1_Date()
				),
				Status2_Subject = Context.TryParseString(
					Literals.Matter_Status2_Subject(),
					true
				),
				Status2_Description = Context.TryParseString(
					Literals.Matter_Status2_Description(),
					true
				),
				Status2_Date = Context.TryParseDateTime(
					Literals.Matter_Status2_Date()
				),
				Status3_Subject = Context.TryParseString(
					Literals.Matter_Status3_Subject(),
					true
				),
				Status3_Description = Context.TryParseString(
					Literals.Matter_Status3_Description(),
					true
				),
				Status3_Date = Context.TryParseDateTime(
					Literals.Matter_Status3_Date()
				),
				User_Atty = Context.TryParseString(
					Literals.Matter_User_Atty(),
					true
				),
				User_Billing = Context.TryParseString(
					Literals.Matter_User_Billing(),
					true
				),
				User_Div = Context.TryParseString(
					Literals.Matter_User_Div(),
					true
				),
				User_Rainmaker = Context.TryParseString(
					Literals.Matter_User_Rainmaker(),
					true
				),
				Custom_Referral1 = Context.TryParseString(
					Literals.Matter_Custom_Referral1(),
					true
				),
				Custom_Referral2 = Context.TryParseString(
					Literals.Matter_Custom_Referral2(),
					true
				),
				Custom_Referral3 = Context.TryParseString(
					Literals.Matter_Custom_Referral3(),
					true
				),
				Custom_Referral_Secondary = Context.TryParseString(
					Literals.Matter_Custom_Referral_Secondary(),
					true
				),
				User_Supervisor = Context.TryParseString(
					Literals.Matter_User_Supervisor(),
					true
				),
				User_Secretary = Context.TryParseString(
					Literals.Matter_User_Secretary(),
					true
				),
				Timeline_CalendarCall = Context.TryParseDateTime(
					Literals.Matter_Timeline_CalendarCall()
				).OldIsNull(),
				Timeline_Mediated = Context.TryParseDateTime(
					Literals.Matter_Timeline_Mediated()
				).OldIsNull(),
				Timeline_Represented = Context.TryParseDateTime(
					Literals.Matter_Timeline_Represented()
				).OldIsNull(),
				Timeline_Filed = Context.TryParseDateTime(
					Literals.Matter_Timeline_Filed()
				).OldIsNull(),
				Timeline_Trial_Primary = Context.TryParseDateTime(
					Literals.Matter_Timeline_Trial_Primary()
				).OldIsNull(),
				Timeline_Trial_Secondary = Context.TryParseDateTime(
					Literals.Matter_Timeline_Trial_Secondary()
				).OldIsNull(),
				Timeline_PTC = Context.TryParseDateTime(
					Literals.Matter_Timeline_PTC()
				).OldIsNull(),
				Timeline_Discovery_Cutoff = Context.TryParseDateTime(
					Literals.Matter_Timeline_Discovery_Cutoff()
				).OldIsNull(),
				Timeline_Expert = Context.TryParseDateTime(
					Literals.Matter_Timeline_Expert()
				).OldIsNull(),
				Timeline_LazyWitness = Context.TryParseDateTime(
					Literals.Matter_Timeline_LazyWitness()
				).OldIsNull(),
				Timeline_JuryInstructions = Context.TryParseDateTime(
					Literals.Matter_Timeline_JuryInstructions()
				).OldIsNull(),
				Timeline_Exhibits = Context.TryParseDateTime(
					Literals.Matter_Timeline_Exhibits()
				).OldIsNull(),
				Timeline_TrialBrief = Context.TryParseDateTime(
					Literals.Matter_Timeline_TrialBrief()
				).OldIsNull(),
				Timeline_Summary_Judgement_Motion = Context.TryParseDateTime(
					Literals.Matter_Timeline_Summary_Judgement_Motion()
				).OldIsNull(),
				Timeline_Deposition = Context.TryParseDateTime(
					Literals.Matter_Timeline_Deposition()
				).OldIsNull(),
				Timeline_Settlement = Context.TryParseDateTime(
					Literals.Matter_Timeline_Settlement()
				).OldIsNull(),
				Timeline_Arbitration = Context.TryParseDateTime(
					Literals.Matter_Timeline_Arbitration()
				).OldIsNull(),
				Timeline_SettlementExpected = Context.TryParseDateTime(
					Literals.Matter_Timeline_SettlementExpected()
				).OldIsNull(),
				Timeline_Assigned = Context.TryParseDateTime(
					Literals.Matter_Timeline_Assigned()
				).OldIsNull(),
				Timeline_Consent = Context.TryParseDateTime(
					Literals.Matter_Timeline_Consent()
				).OldIsNull(),
				Timeline_Closed = Context.TryParseDateTime(
					Literals.Matter_Timeline_Closed()
				).OldIsNull(),
				Timeline_NoteOfIssue = Context.TryParseDateTime(
					Literals.Matter_Timeline_NoteOfIssue()
				).OldIsNull(),
				Timeline_StatusConference = Context.TryParseDateTime(
					Literals.Matter_Timeline_StatusConference()
				).OldIsNull(),
				Timeline_DiscoveryConference = Context.TryParseDateTime(
					Literals.Matter_Timeline_DiscoveryConference()
				).OldIsNull(),
				Timeline_Release_SentToClient = Context.TryParseDateTime(
					Literals.Matter_Timeline_Release_SentToClient()
				).OldIsNull(),
				Timeline_Release_SentToInsurance = Context.TryParseDateTime(
					Literals.Matter_Timeline_Release_SentToInsurance()
				).OldIsNull(),
				Timeline_CaseManagementConference = Context.TryParseDateTime(
					Literals.Matter_Timeline_CaseManagementConference()
				).OldIsNull(),
				Timeline_FirstClientMeeting = Context.TryParseDateTime(
					Literals.Matter_Timeline_FirstClientMeeting()
				).OldIsNull(),
				Timeline_Stored = Context.TryParseDateTime(
					Literals.Matter_Timeline_Stored()
				).OldIsNull(),
				Timeline_Billed_Final = Context.TryParseDateTime(
					Literals.Matter_Timeline_Billed_Final()
				).OldIsNull(),
				Timeline_InformationalStatement = Context.TryParseDateTime(
					Literals.Matter_Timeline_InformationalStatement()
				).OldIsNull(),
				Timeline_IMECompleted = Context.TryParseDateTime(
					Literals.Matter_Timeline_IMECompleted()
				).OldIsNull(),
				Timeline_JuryInstructionSpVerdictDeadline = Context.TryParseDateTime(
					Literals.Matter_Timeline_JuryInstructionSpVerdictDeadline()
				).OldIsNull(),
				Timeline_AddPartiesJoined = Context.TryParseDateTime(
					Literals.Matter_Timeline_AddPartiesJoined()
				).OldIsNull(),
				Timeline_InformCourtofMediator = Context.TryParseDateTime(
					Literals.Matter_Timeline_InformCourtofMediator()
				).OldIsNull(),
				Timeline_StatementOfCase = Context.TryParseDateTime(
					Literals.Matter_Timeline_StatementOfCase()
				).OldIsNull(),
				Timeline_MediationDeadline = Context.TryParseDateTime(
					Literals.Matter_Timeline_MediationDeadline()
				).OldIsNull(),
				Timeline_DispMotionsScheduled = Context.TryParseDateTime(
					Literals.Matter_Timeline_DispMotionsScheduled()
				).OldIsNull(),
				Timeline_BindingArbitrationDate = Context.TryParseDateTime(
					Literals.Matter_Timeline_BindingArbitrationDate()
				).OldIsNull(),
				Timeline_NonDispMotionsSch = Context.TryParseDateTime(
					Literals.Matter_Timeline_NonDispMotionsSch()
				).OldIsNull(),
				Timeline_Planitif_Experts_Disclosed = Context.TryParseDateTime(
					Literals.Matter_Timeline_Planitif_Experts_Disclosed()
				).OldIsNull(),
				Timeline_DispMotionsHeard = Context.TryParseDateTime(
					Literals.Matter_Timeline_DispMotionsHeard()
				).OldIsNull(),
				Timeline_Defense_Experts_Disclosed = Context.TryParseDateTime(
					Literals.Matter_Timeline_Defense_Experts_Disclosed()
				).OldIsNull(),
				Timeline_NonDispMotionsheard = Context.TryParseDateTime(
					Literals.Matter_Timeline_NonDispMotionsheard()
				).OldIsNull(),
				Timeline_WitnessExhibitDeadline = Context.TryParseDateTime(
					Literals.Matter_Timeline_WitnessExhibitDeadline()
				).OldIsNull(),
				Timeline_NoticedforTrial = Context.TryParseDateTime(
					Literals.Matter_Timeline_NoticedforTrial()
				).OldIsNull(),
				Timeline_JuryTrial = Context.TryParseDateTime(
					Literals.Matter_Timeline_JuryTrial()
				).OldIsNull(),
				Timeline_AppealDate = Context.TryParseDateTime(
					Literals.Matter_Timeline_AppealDate()
				).OldIsNull(),
				Timeline_MotionsToLimine = Context.TryParseDateTime(
					Literals.Matter_Timeline_MotionsToLimine()
				).OldIsNull(),
				Timeline_SOL = Context.TryParseDateTime(
					Literals.Matter_Timeline_SOL()
				).OldIsNull(),
				Timeline_OpenEstate = Context.TryParseDateTime(
					Literals.Matter_Timeline_OpenEstate()
				).OldIsNull(),
				Timeline_LettersOfAuthority = Context.TryParseDateTime(
					Literals.Matter_Timeline_LettersOfAuthority()
				).OldIsNull(),
				Timeline_NoticeOfContAdmin = Context.TryParseDateTime(
					Literals.Matter_Timeline_NoticeOfContAdmin()
				).OldIsNull(),
				Timeline_NoticeOfIntent = Context.TryParseDateTime(
					Literals.Matter_Timeline_NoticeOfIntent()
				).OldIsNull(),
				Timeline_InterestedPartyNotice = Context.TryParseDateTime(
					Literals.Matter_Timeline_InterestedPartyNotice()
				).OldIsNull(),
				Timeline_SchedulingConfDate = Context.TryParseDateTime(
					Literals.Matter_Timeline_SchedulingConfDate()
				).OldIsNull(),
				Timeline_TrialWitnessDisclosure = Context.TryParseDateTime(
					Literals.Matter_Timeline_TrialWitnessDisclosure()
				).OldIsNull(),
				Timeline_AddlPartiesJoined = Context.TryParseDateTime(
					Literals.Matter_Timeline_AddlPartiesJoined()
				).OldIsNull(),
				Timeline_MotionsToAmendPleadings = Context.TryParseDateTime(
					Literals.Matter_Timeline_MotionsToAmendPleadings()
				).OldIsNull(),
				Timeline_DiscoveryMotionCutOff = Context.TryParseDateTime(
					Literals.Matter_Timeline_DiscoveryMotionCutOff()
				).OldIsNull(),
				Timeline_SDMotionsBasedOnPleadings = Context.TryParseDateTime(
					Literals.Matter_Timeline_SDMotionsBasedOnPleadings()
				).OldIsNull(),
				Timeline_CaseEvaluationDate = Context.TryParseDateTime(
					Literals.Matter_Timeline_CaseEvaluationDate()
				).OldIsNull(),
				Timeline_ADRDate = Context.TryParseDateTime(
					Literals.Matter_Timeline_ADRDate()
				).OldIsNull(),
				Timeline_MediationBriefDue = Context.TryParseDateTime(
					Literals.Matter_Timeline_MediationBriefDue()
				).OldIsNull(),
				Timeline_SettlementConfDate = Context.TryParseDateTime(
					Literals.Matter_Timeline_SettlementConfDate()
				).OldIsNull(),
				Timeline_VoirDireQuestions = Context.TryParseDateTime(
					Literals.Matter_Timeline_VoirDireQuestions()
				).OldIsNull(),
				Timeline_MandatoryDisclosureUSDC = Context.TryParseDateTime(
					Literals.Matter_Timeline_MandatoryDisclosureUSDC()
				).OldIsNull(),
				Timeline_GovernmentNoticeUSDC = Context.TryParseDateTime(
					Literals.Matter_Timeline_GovernmentNoticeUSDC()
				).OldIsNull(),
				Timeline_ExpertReportUSDC = Context.TryParseDateTime(
					Literals.Matter_Timeline_ExpertReportUSDC()
				).OldIsNull(),
				Timeline_PretialSchedulingOrder = Context.TryParseDateTime(
					Literals.Matter_Timeline_PretialSchedulingOrder()
				).OldIsNull(),
				Timeline_InformCourtOfSettlement = Context.TryParseDateTime(
					Literals.Matter_Timeline_InformCourtOfSettlement()
				).OldIsNull(),
				Timeline_GrierDate = Context.TryParseDateTime(
					Literals.Matter_Timeline_GrierDate()
				).OldIsNull(),
				Timeline_RosenDate = Context.TryParseDateTime(
					Literals.Matter_Timeline_RosenDate()
				).OldIsNull(),
				Timeline_OtherDate = Context.TryParseDateTime(
					Literals.Matter_Timeline_OtherDate()
				).OldIsNull(),
				Timeline_IODueDate = Context.TryParseDateTime(
					Literals.Matter_Timeline_IODueDate()
				).OldIsNull(),
				Timeline_HearingConcluded = Context.TryParseDateTime(
					Literals.Matter_Timeline_HearingConcluded()
				).OldIsNull(),
				Timeline_IOEnteredDate = Context.TryParseDateTime(
					Literals.Matter_Timeline_IOEnteredDate()
				).OldIsNull(),
				Timeline_IOFinalDate = Context.TryParseDateTime(
					Literals.Matter_Timeline_IOFinalDate()
				).OldIsNull(),
				Timeline_IORCDate = Context.TryParseDateTime(
					Literals.Matter_Timeline_IORCDate()
				).OldIsNull(),
				Timeline_HearingDate = Context.TryParseDateTime(
					Literals.Matter_Timeline_HearingDate()
				).OldIsNull(),
				Timeline_ContractCourtApproved = Context.TryParseDateTime(
					Literals.Matter_Timeline_ContractCourtApproved()
				).OldIsNull(),
				CreatedBy_UserLoginId = Context.CreateUser(
					Literals.Matter_CreatedBy_UserLoginId()
				),
				UpdatedBy_UserLoginId = Context.LastModifiedBy(
					Literals.Matter_UpdatedBy_UserLoginId()
				),
				Created_At = Context.DateCreated(
					Literals.Matter_Created_At()
				),
				Updated_At = Context.LastModifiedDate(
					Literals.Matter_Updated_At()
				).OldIsNull(),
			};

		/// <summary>
		/// Returns the rows of the query from Literals.Matter_CaseTable_Query as Matter_CaseTable
		/// records, leaving the connection, reading and iteration to LegacyParser.ListAsync. Parser
		/// and Query are passed by name in their own positions, which C# requires when a positional
		/// argument, Token, follows them. The default token means the stream can be cancelled only
		/// if the caller supplies one.
		/// </summary>
		public static IAsyncEnumerable<Matter_CaseTable> ListAsync(
			string ConnectionString,
			DatabaseConnectionType ConnectionType,
			CancellationToken Token = default
		) =>
			LegacyParser.ListAsync(
				ConnectionString,
				ConnectionType,
				Parser: Parser,
				Query: Literals.Matter_CaseTable_Query(),
				Token
			);
	}
}
