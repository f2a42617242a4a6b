// The text of these tables (the legacy database's column names, query texts, type names, id prefixes,
// custom-field names, role tokens and the symbols that the records print with) is not in this
// repository; each member gives its own name.

namespace UniversalMigrator.Extract.LawLogix
{
	/// <summary>
	/// Collects string constants whose values are their own identifiers through nameof, so
	/// _LocalizationResources.NoValue equals "NoValue" and Symbols.Comma equals "Comma". Text built
	/// from them reads as those names: joining "a" and "b" with Symbols.Comma gives "aCommab".
	/// Because nameof takes the simple name, members with equal names in different classes hold
	/// equal values, and renaming a member changes its value at every use. The classes hold no
	/// state; each one only groups names.
	/// </summary>
	internal static class _LocalizationResources
	{
		/// <summary>
		/// The _Prefix constants are grouped by record kind (activity tag, calendar entry, document
		/// category, document file); distinct names within one class guarantee distinct values, so
		/// no two prefixes collide.
		/// </summary>
		public const string ActivityTagActivityId_Prefix = nameof(ActivityTagActivityId_Prefix);
		public const string ActivityTagCostId_Prefix = nameof(ActivityTagCostId_Prefix);
		public const string ActivityTagPhaseId_Prefix = nameof(ActivityTagPhaseId_Prefix);
		public const string ActivityTagTaskId_Prefix = nameof(ActivityTagTaskId_Prefix);
		public const string CalendarEntryCategoryId_Prefix = nameof(CalendarEntryCategoryId_Prefix);
		public const string CalendarEntryId_Prefix = nameof(CalendarEntryId_Prefix);
		/// <summary>
		/// Some CustomField_ names carry extra underscores (A_Number, Marriage_Province,
		/// Process_Id, Visa_Country), and the values keep them, so splitting CustomField_A_Number
		/// on '_' gives three pieces, not two.
		/// </summary>
		public const string CustomField_A_Number = nameof(CustomField_A_Number);
		public const string CustomField_AppFiled = nameof(CustomField_AppFiled);
		public const string CustomField_AppGranted = nameof(CustomField_AppGranted);
		public const string CustomField_BirthStateProvince = nameof(CustomField_BirthStateProvince);
		public const string CustomField_CountryLegalResident = nameof(CustomField_CountryLegalResident);
		public const string CustomField_DocsReceived = nameof(CustomField_DocsReceived);
		public const string CustomField_FinalActionDate = nameof(CustomField_FinalActionDate);
		public const string CustomField_ImmigrationStatusCode = nameof(CustomField_ImmigrationStatusCode);
		public const string CustomField_ImmigrationStatusOther = nameof(CustomField_ImmigrationStatusOther);
		public const string CustomField_Language = nameof(CustomField_Language);
		public const string CustomField_Marriage_Province = nameof(CustomField_Marriage_Province);
		public const string CustomField_NationalityAdditional = nameof(CustomField_NationalityAdditional);
		public const string CustomField_NaturalizationCertNumber = nameof(CustomField_NaturalizationCertNumber);
		public const string CustomField_NaturalizationCity = nameof(CustomField_NaturalizationCity);
		public const string CustomField_NaturalizationPlace = nameof(CustomField_NaturalizationPlace);
		public const string CustomField_NaturalizationState = nameof(CustomField_NaturalizationState);
		public const string CustomField_NextAnniversary = nameof(CustomField_NextAnniversary);
		public const string CustomField_Process_Id = nameof(CustomField_Process_Id);
		public const string CustomField_QuestDate = nameof(CustomField_QuestDate);
		public const string CustomField_ReceiptDate = nameof(CustomField_ReceiptDate);
		public const string CustomField_ResidencyClass = nameof(CustomField_ResidencyClass);
		public const string CustomField_ResidencyPlace = nameof(CustomField_ResidencyPlace);
		public const string CustomField_RfeReceived = nameof(CustomField_RfeReceived);
		public const string CustomField_Visa_Country = nameof(CustomField_Visa_Country);
		public const string CustomField_WelcomeSent = nameof(CustomField_WelcomeSent);
		public const string DocumentCategory1Id_Prefix = nameof(DocumentCategory1Id_Prefix);
		public const string DocumentCategory2Id_Prefix = nameof(DocumentCategory2Id_Prefix);
		public const string DocumentFileId_Prefix = nameof(DocumentFileId_Prefix);
		public const string DocumentFileVersionId_Prefix = nameof(DocumentFileVersionId_Prefix);
		public const string SQL_ListUsers = nameof(SQL_ListUsers);
		/// <summary>
		/// Tbl_Users_Email and Users_TimeZone differ in prefix from the Users_users_ family, and
		/// the values differ in the same way, so a lookup must use the exact member.
		/// </summary>
		public const string Tbl_Users_Email = nameof(Tbl_Users_Email);
		public const string Users_TimeZone = nameof(Users_TimeZone);
		public const string Users_users_Con_type = nameof(Users_users_Con_type);
		public const string Users_users_FirstName = nameof(Users_users_FirstName);
		public const string Users_users_FullName = nameof(Users_users_FullName);
		public const string Users_users_Id = nameof(Users_users_Id);
		public const string Users_users_LastName = nameof(Users_users_LastName);
		public const string Users_users_MiddleName = nameof(Users_users_MiddleName);
		public const string Users_users_ShortName = nameof(Users_users_ShortName);
		public const string Users_users_UserKey = nameof(Users_users_UserKey);
		/// <summary>
		/// The leading underscore is part of the value: _DateCreated is "_DateCreated".
		/// </summary>
		public const string _DateCreated = nameof(_DateCreated);
		public const string _DateUpdated = nameof(_DateUpdated);
		public const string NoValue = nameof(NoValue);
	}

	/// <summary>
	/// Some tokens contain others: "PrivateNoteId".Contains(NoteId) and
	/// "CoSponsor".EndsWith(Sponsor) are both true, so only exact comparison tells these pairs
	/// apart.
	/// </summary>
	internal static class Tokens
	{
		public const string CoSponsor = nameof(CoSponsor);
		public const string NoteId = nameof(NoteId);
		public const string Partner = nameof(Partner);
		public const string Petitioner = nameof(Petitioner);
		public const string PrivateNoteId = nameof(PrivateNoteId);
		public const string Signor = nameof(Signor);
		public const string Sponsor = nameof(Sponsor);
	}
}

namespace UniversalMigrator.Extract.LawLogix.Legacy
{
	/// <summary>
	/// Groups the legacy record names: Generics holds shared audit fields, then MatterNote, Process
	/// and TaskEntry each have their own set.
	/// </summary>
	internal static class LawLogixC
	{
		/// <summary>
		/// Generics.Created, Updated and Created_At equal MatterNote.Created, MatterNote.Updated
		/// and TaskEntry.Created_At. Two equal constants cannot both be case labels in one switch.
		/// </summary>
		public static class Generics
		{
			public const string Created = nameof(Created);
			public const string Created_At = nameof(Created_At);
			public const string Updated = nameof(Updated);
			public const string Updated_At = nameof(Updated_At);
		}

		public static class MatterNote
		{
			public const string Created = nameof(Created);
			public const string Description = nameof(Description);
			public const string DescriptionValue = nameof(DescriptionValue);
			/// <summary>
			/// Id, List and TypeName recur in MatterNote, Process and TaskEntry with equal values,
			/// so only the enclosing class name tells them apart at a call site.
			/// </summary>
			public const string Id = nameof(Id);
			public const string List = nameof(List);
			/// <summary>
			/// MatterId and Matter_Id differ only by the underscore. The same pairing recurs in
			/// TaskEntry (ClientId, AssignedToUserId, EnteredByUserId, OtherUserId,
			/// CreatedById/Created_By_Id), so swapping the two spellings still compiles.
			/// </summary>
			public const string MatterId = nameof(MatterId);
			public const string Matter_Id = nameof(Matter_Id);
			public const string TypeName = nameof(TypeName);
			public const string Updated = nameof(Updated);
		}

		public static class Process
		{
			public const string Id = nameof(Id);
			public const string IsActive = nameof(IsActive);
			public const string IsActiveSetting = nameof(IsActiveSetting);
			/// <summary>
			/// IsActive, IsActiveSetting and IsActiveYes share a prefix, so a StartsWith(IsActive)
			/// test matches all three.
			/// </summary>
			public const string IsActiveYes = nameof(IsActiveYes);
			public const string List = nameof(List);
			public const string Subject = nameof(Subject);
			public const string SubjectValue = nameof(SubjectValue);
			public const string TypeName = nameof(TypeName);
		}

		public static class TaskEntry
		{
			public const string AssignedToUserId = nameof(AssignedToUserId);
			public const string AssignedToUser_Id = nameof(AssignedToUser_Id);
			public const string ClientId = nameof(ClientId);
			public const string Client_Id = nameof(Client_Id);
			public const string CompletedAtValue = nameof(CompletedAtValue);
			public const string Completed_At = nameof(Completed_At);
			public const string CreatedById = nameof(CreatedById);
			public const string Created_At = nameof(Created_At);
			/// <summary>
			/// Created_At_Format and Updated_At_Format hold only their own names, like every member
			/// here.
			/// </summary>
			public const string Created_At_Format = nameof(Created_At_Format);
			public const string Created_By_Id = nameof(Created_By_Id);
			public const string Description = nameof(Description);
			public const string DescriptionValue = nameof(DescriptionValue);
			public const string DueAt = nameof(DueAt);
			public const string DueAtValue = nameof(DueAtValue);
			public const string EnteredByUserId = nameof(EnteredByUserId);
			public const string EnteredByUser_Id = nameof(EnteredByUser_Id);
			public const string ExpiresAt = nameof(ExpiresAt);
			public const string ExpiresAtValue = nameof(ExpiresAtValue);
			public const string ExtraContent = nameof(ExtraContent);
			public const string ExtraContentValue = nameof(ExtraContentValue);
			public const string Id = nameof(Id);
			public const string List = nameof(List);
			public const string MatterId = nameof(MatterId);
			public const string Matter_Id = nameof(Matter_Id);
			public const string OtherUserId = nameof(OtherUserId);
			public const string OtherUser_Id = nameof(OtherUser_Id);
			public const string Priority = nameof(Priority);
			public const string PriorityValue = nameof(PriorityValue);
			public const string Stage = nameof(Stage);
			public const string Subject = nameof(Subject);
			public const string SubjectValue = nameof(SubjectValue);
			public const string TypeName = nameof(TypeName);
			public const string Updated_At = nameof(Updated_At);
			public const string Updated_At_Format = nameof(Updated_At_Format);
		}
	}

	/// <summary>
	/// Symbols hold their names, not the characters: wrapping "x" in BraceOpen and BraceClose gives
	/// "BraceOpenxBraceClose", and Whitespace inserts "Whitespace".
	/// </summary>
	internal static class Symbols
	{
		public const string BraceClose = nameof(BraceClose);
		public const string BraceOpen = nameof(BraceOpen);
		public const string Comma = nameof(Comma);
		public const string Whitespace = nameof(Whitespace);
	}
}
