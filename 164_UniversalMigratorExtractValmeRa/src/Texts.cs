// The text of these tables (column, table and query texts of the legacy database) is not in this
// repository. Each constant gives its own name.
using System.Globalization;

namespace UniversalMigrator.Extract.ValmeRa
{
	/// <summary>
	/// Holds the column, table and query names for the legacy client matter rows and the trust
	/// transaction joins. They are internal const, so each value is compiled into every site that
	/// uses it.
	/// </summary>
	internal static class Strings
	{
		/// <summary>
		/// This billing set has City but no Street3, while the main address set below has Street3
		/// but no City, so the two groups do not line up one to one.
		/// </summary>
		public const string ClientMatterBillingAttentionTo = nameof(ClientMatterBillingAttentionTo);
		public const string ClientMatterBillingCity = nameof(ClientMatterBillingCity);
		public const string ClientMatterBillingCountry = nameof(ClientMatterBillingCountry);
		public const string ClientMatterBillingPostalCode = nameof(ClientMatterBillingPostalCode);
		public const string ClientMatterBillingRegion = nameof(ClientMatterBillingRegion);
		public const string ClientMatterBillingStreet1 = nameof(ClientMatterBillingStreet1);
		public const string ClientMatterBillingStreet2 = nameof(ClientMatterBillingStreet2);
		/// <summary>
		/// ClientMatterClientReferenceCode, ClientMatterMatterReferenceCode and
		/// ClientMatterReferenceCode are three separate constants with three different values, so
		/// using the wrong one reads a different name.
		/// </summary>
		public const string ClientMatterClientName = nameof(ClientMatterClientName);
		public const string ClientMatterClientReferenceCode = nameof(ClientMatterClientReferenceCode);
		public const string ClientMatterContactCategoryId = nameof(ClientMatterContactCategoryId);
		/// <summary>
		/// The custom matter constants number nine. TaxProvince has both a long-name and a
		/// short-name constant, and these are two separate values.
		/// </summary>
		public const string ClientMatterCustom_Matter_DestructionDate = nameof(ClientMatterCustom_Matter_DestructionDate);
		public const string ClientMatterCustom_Matter_EstimatedValue = nameof(ClientMatterCustom_Matter_EstimatedValue);
		public const string ClientMatterCustom_Matter_GSTApplies = nameof(ClientMatterCustom_Matter_GSTApplies);
		public const string ClientMatterCustom_Matter_OpposingAttorney_AttorneyName = nameof(ClientMatterCustom_Matter_OpposingAttorney_AttorneyName);
		public const string ClientMatterCustom_Matter_OpposingAttorney_FirmName = nameof(ClientMatterCustom_Matter_OpposingAttorney_FirmName);
		public const string ClientMatterCustom_Matter_OpposingAttorney_Phone = nameof(ClientMatterCustom_Matter_OpposingAttorney_Phone);
		public const string ClientMatterCustom_Matter_OpposingAttorney_PhoneExtension = nameof(ClientMatterCustom_Matter_OpposingAttorney_PhoneExtension);
		public const string ClientMatterCustom_Matter_OpposingAttorney_PracticeArea = nameof(ClientMatterCustom_Matter_OpposingAttorney_PracticeArea);
		public const string ClientMatterCustom_Matter_PrimaryContactName = nameof(ClientMatterCustom_Matter_PrimaryContactName);
		public const string ClientMatterCustom_Matter_TaxProvinceLongName = nameof(ClientMatterCustom_Matter_TaxProvinceLongName);
		public const string ClientMatterCustom_Matter_TaxProvinceShortName = nameof(ClientMatterCustom_Matter_TaxProvinceShortName);
		/// <summary>
		/// DateClosed and DateOpened sit beside IsClosed, a separate constant, so the closed flag
		/// and the closed date are read under two different names.
		/// </summary>
		public const string ClientMatterDateClosed = nameof(ClientMatterDateClosed);
		public const string ClientMatterDateOpened = nameof(ClientMatterDateOpened);
		public const string ClientMatterEmail = nameof(ClientMatterEmail);
		/// <summary>
		/// The value of ClientMatterId differs from both Constants.IdColumn and Constants.idColumn,
		/// so they cannot stand in for one another even though each names an id.
		/// </summary>
		public const string ClientMatterId = nameof(ClientMatterId);
		public const string ClientMatterIsClosed = nameof(ClientMatterIsClosed);
		public const string ClientMatterIsCompany = nameof(ClientMatterIsCompany);
		/// <summary>
		/// This is the only constant in the class whose name ends in Query.
		/// </summary>
		public const string ClientMatterListQuery = nameof(ClientMatterListQuery);
		public const string ClientMatterMainAttentionTo = nameof(ClientMatterMainAttentionTo);
		public const string ClientMatterMainCountry = nameof(ClientMatterMainCountry);
		public const string ClientMatterMainPostalCode = nameof(ClientMatterMainPostalCode);
		public const string ClientMatterMainRegion = nameof(ClientMatterMainRegion);
		public const string ClientMatterMainStreet1 = nameof(ClientMatterMainStreet1);
		public const string ClientMatterMainStreet2 = nameof(ClientMatterMainStreet2);
		public const string ClientMatterMainStreet3 = nameof(ClientMatterMainStreet3);
		/// <summary>
		/// This is one of four TimeKeeperId constants in the class, together with the Originating,
		/// Paralegal and Responsible ones. Alphabetical order spreads them apart, so search by the
		/// suffix to find all four.
		/// </summary>
		public const string ClientMatterManagingAttorneyTimeKeeperId = nameof(ClientMatterManagingAttorneyTimeKeeperId);
		public const string ClientMatterMatterReferenceCode = nameof(ClientMatterMatterReferenceCode);
		public const string ClientMatterOriginatingAttorneyTimeKeeperId = nameof(ClientMatterOriginatingAttorneyTimeKeeperId);
		public const string ClientMatterParalegalTimeKeeperId = nameof(ClientMatterParalegalTimeKeeperId);
		public const string ClientMatterPhoneFax = nameof(ClientMatterPhoneFax);
		public const string ClientMatterPhoneHome = nameof(ClientMatterPhoneHome);
		public const string ClientMatterPhoneMobile = nameof(ClientMatterPhoneMobile);
		/// <summary>
		/// Work phones come in two numbered pairs, and each number has its own _Extension constant.
		/// Fax, Home and Mobile have no extension constant.
		/// </summary>
		public const string ClientMatterPhoneWork_1 = nameof(ClientMatterPhoneWork_1);
		public const string ClientMatterPhoneWork_1_Extension = nameof(ClientMatterPhoneWork_1_Extension);
		public const string ClientMatterPhoneWork_2 = nameof(ClientMatterPhoneWork_2);
		public const string ClientMatterPhoneWork_2_Extension = nameof(ClientMatterPhoneWork_2_Extension);
		/// <summary>
		/// This practice area reference code name is distinct from Constants.PracticeAreaQuery and
		/// the other PracticeArea constants in Constants.
		/// </summary>
		public const string ClientMatterPracticeAreaReferenceCode = nameof(ClientMatterPracticeAreaReferenceCode);
		public const string ClientMatterReferenceCode = nameof(ClientMatterReferenceCode);
		public const string ClientMatterResponsibleAttorneyTimeKeeperId = nameof(ClientMatterResponsibleAttorneyTimeKeeperId);
		public const string ClientMatterSubject = nameof(ClientMatterSubject);
		public const string ClientMatterWebSite = nameof(ClientMatterWebSite);
		/// <summary>
		/// The three FROM constants have identifiers that differ only in underscores, so each holds
		/// a different string. Pasting one name in place of another changes the text without any
		/// compile error.
		/// </summary>
		public const string FROM_DBO_E4_EVENT_WITH_pos_DLA445_a_JOIN_N_DBO_E4_TRUST_TRANSACTIONS_WITH_pos_DLA445_b = nameof(FROM_DBO_E4_EVENT_WITH_pos_DLA445_a_JOIN_N_DBO_E4_TRUST_TRANSACTIONS_WITH_pos_DLA445_b);
		public const string FROM__DBO_E4_EVENT_WITH__pos_2_a_JOIN_N_DBO_E4_TRUST_TRANSACTIONS___WITH__pos_2_b_ = nameof(FROM__DBO_E4_EVENT_WITH__pos_2_a_JOIN_N_DBO_E4_TRUST_TRANSACTIONS___WITH__pos_2_b_);
		public const string FROM__DBO_E4_EVENT_WITH__pos_DLA445__a_JOIN_N_DBO_E4_TRUST_TRANSACTIONS_WITH__pos_DLA445__b_ = nameof(FROM__DBO_E4_EVENT_WITH__pos_DLA445__a_JOIN_N_DBO_E4_TRUST_TRANSACTIONS_WITH__pos_DLA445__b_);
		/// <summary>
		/// The Unknown constants differ only in their last character (8, 9, C, E, P, Q, R or T),
		/// and each value carries that character.
		/// </summary>
		public const string Unknown_8 = nameof(Unknown_8);
		public const string Unknown_9 = nameof(Unknown_9);
		public const string Unknown_C = nameof(Unknown_C);
		public const string Unknown_E = nameof(Unknown_E);
		public const string Unknown_P = nameof(Unknown_P);
		public const string Unknown_Q = nameof(Unknown_Q);
		public const string Unknown_R = nameof(Unknown_R);
		public const string Unknown_T = nameof(Unknown_T);
		/// <summary>
		/// _MatterId sorts here because, in ordinal order, an underscore comes after Z and before
		/// the lower-case letters. The whole class follows that ordinal order of names.
		/// </summary>
		public const string _MatterId = nameof(_MatterId);
		/// <summary>
		/// The lower-case names from here to the end carry a numeric suffix, such as the 8 in
		/// bill_no_8. The suffix is part of the identifier and so part of the value, which makes
		/// bill_no_8 and bill_y_n_8 two different values.
		/// </summary>
		public const string bill_no_8 = nameof(bill_no_8);
		public const string bill_y_n_8 = nameof(bill_y_n_8);
		public const string create_date_9 = nameof(create_date_9);
		public const string create_who_6 = nameof(create_who_6);
		public const string event_desc_6 = nameof(event_desc_6);
		public const string event_tmpl__id_3 = nameof(event_tmpl__id_3);
		public const string gla_xref_code_4 = nameof(gla_xref_code_4);
		/// <summary>
		/// hpm_reversed_1 and the three hpm_trstrxf constants share a prefix but hold four separate
		/// values.
		/// </summary>
		public const string hpm_reversed_1 = nameof(hpm_reversed_1);
		public const string hpm_trstrxf_sub_type_6 = nameof(hpm_trstrxf_sub_type_6);
		public const string hpm_trstrxf_term_reg_1 = nameof(hpm_trstrxf_term_reg_1);
		public const string hpm_trstrxf_type_2 = nameof(hpm_trstrxf_type_2);
		public const string l_m_member_id_1 = nameof(l_m_member_id_1);
		public const string last_upd_date_6 = nameof(last_upd_date_6);
		/// <summary>
		/// lnk_total_31 and lnk_trans_id_1 share the lnk prefix, but their suffixes 31 and 1 belong
		/// to different identifiers and are unrelated.
		/// </summary>
		public const string lnk_total_31 = nameof(lnk_total_31);
		public const string lnk_trans_id_1 = nameof(lnk_trans_id_1);
		public const string subject_17 = nameof(subject_17);
		public const string tk_xref_code_32 = nameof(tk_xref_code_32);
		/// <summary>
		/// trans_date_2, trans_id_5, trans_status_9 and trans_xref_code_6 close the class. A new
		/// constant keeps the ordinal order by going where its name sorts.
		/// </summary>
		public const string trans_date_2 = nameof(trans_date_2);
		public const string trans_id_5 = nameof(trans_id_5);
		public const string trans_status_9 = nameof(trans_status_9);
		public const string trans_xref_code_6 = nameof(trans_xref_code_6);
	}

	/// <summary>
	/// Holds names for invoice, payment type, practice area, custom value, GL master, participating
	/// entity and transaction columns and commands, plus some single words. Like Strings, these are
	/// internal const values compiled into each use site.
	/// </summary>
	internal static class Constants
	{
		/// <summary>
		/// IdColumn and idColumn differ only in the case of their first letter. Their values are
		/// equal under a case-insensitive comparison but different under the ordinal comparison
		/// that string.Equals uses by default.
		/// </summary>
		public const string IdColumn = nameof(IdColumn);
		/// <summary>
		/// Every Invoice constant except InvoiceQuery ends in Column. InvoiceGLAccountIdColumn and
		/// InvoiceGLToAccountIdColumn differ only by To and hold two separate values.
		/// </summary>
		public const string InvoiceAmountColumn = nameof(InvoiceAmountColumn);
		public const string InvoiceBillNumberColumn = nameof(InvoiceBillNumberColumn);
		public const string InvoiceCreatedAtColumn = nameof(InvoiceCreatedAtColumn);
		public const string InvoiceCreatedByIdColumn = nameof(InvoiceCreatedByIdColumn);
		public const string InvoiceDescriptionColumn = nameof(InvoiceDescriptionColumn);
		public const string InvoiceDisbColumn = nameof(InvoiceDisbColumn);
		public const string InvoiceGLAccountIdColumn = nameof(InvoiceGLAccountIdColumn);
		public const string InvoiceGLToAccountIdColumn = nameof(InvoiceGLToAccountIdColumn);
		public const string InvoiceIsBillableColumn = nameof(InvoiceIsBillableColumn);
		public const string InvoiceIsReversedColumn = nameof(InvoiceIsReversedColumn);
		public const string InvoiceIssuedAtColumn = nameof(InvoiceIssuedAtColumn);
		public const string InvoiceLinkedIdColumn = nameof(InvoiceLinkedIdColumn);
		public const string InvoiceMatterIdColumn = nameof(InvoiceMatterIdColumn);
		public const string InvoicePaymentTypeColumn = nameof(InvoicePaymentTypeColumn);
		/// <summary>
		/// InvoiceQuery sorts among the Invoice columns because the order here is by name, not by
		/// role.
		/// </summary>
		public const string InvoiceQuery = nameof(InvoiceQuery);
		public const string InvoiceReferenceCodeColumn = nameof(InvoiceReferenceCodeColumn);
		public const string InvoiceSubTypeColumn = nameof(InvoiceSubTypeColumn);
		/// <summary>
		/// InvoiceTax1Column and InvoiceTax2Column are two numbered names, and a third would need
		/// its own constant.
		/// </summary>
		public const string InvoiceTax1Column = nameof(InvoiceTax1Column);
		public const string InvoiceTax2Column = nameof(InvoiceTax2Column);
		public const string InvoiceTypeColumn = nameof(InvoiceTypeColumn);
		public const string InvoiceUpdatedAtColumn = nameof(InvoiceUpdatedAtColumn);
		/// <summary>
		/// MatterIdExpression is the only name in this class ending in Expression.
		/// Strings._MatterId is a different constant with a different value.
		/// </summary>
		public const string MatterIdExpression = nameof(MatterIdExpression);
		/// <summary>
		/// PaymentType and PracticeArea each have one Query constant plus IsActive and Subject
		/// columns. Only PracticeArea also has a Description column.
		/// </summary>
		public const string PaymentTypeIsActiveColumn = nameof(PaymentTypeIsActiveColumn);
		public const string PaymentTypeQuery = nameof(PaymentTypeQuery);
		public const string PaymentTypeSubjectColumn = nameof(PaymentTypeSubjectColumn);
		public const string PracticeAreaDescriptionColumn = nameof(PracticeAreaDescriptionColumn);
		public const string PracticeAreaIsActiveColumn = nameof(PracticeAreaIsActiveColumn);
		public const string PracticeAreaQuery = nameof(PracticeAreaQuery);
		public const string PracticeAreaSubjectColumn = nameof(PracticeAreaSubjectColumn);
		/// <summary>
		/// ReferenceCodeColumn has no prefix, unlike InvoiceReferenceCodeColumn, and the two hold
		/// different values.
		/// </summary>
		public const string ReferenceCodeColumn = nameof(ReferenceCodeColumn);
		/// <summary>
		/// From bill onward the names start in lower case, which sorts them after every upper-case
		/// name in ordinal order.
		/// </summary>
		public const string bill = nameof(bill);
		public const string commaSpace = nameof(commaSpace);
		public const string contact = nameof(contact);
		public const string customFieldIdColumn = nameof(customFieldIdColumn);
		public const string customFieldValueUserIdColumn = nameof(customFieldValueUserIdColumn);
		/// <summary>
		/// customValue is a constant in its own right, as are customValueColumn and the customValue
		/// names that follow. Sharing a prefix does not tie their values together.
		/// </summary>
		public const string customValue = nameof(customValue);
		public const string customValueColumn = nameof(customValueColumn);
		/// <summary>
		/// Created_At and Updated_At keep an underscore and an upper-case A inside the name, so
		/// these constants must be written exactly, case and underscore included.
		/// </summary>
		public const string customValueFieldValueCreated_AtColumn = nameof(customValueFieldValueCreated_AtColumn);
		public const string customValueFieldValueUpdated_AtColumn = nameof(customValueFieldValueUpdated_AtColumn);
		public const string customValueIdColumn = nameof(customValueIdColumn);
		public const string customValueOrderColumn = nameof(customValueOrderColumn);
		public const string customValueParentIdColumn = nameof(customValueParentIdColumn);
		public const string customValueParentTypeColumn = nameof(customValueParentTypeColumn);
		public const string discount = nameof(discount);
		public const string dispursement = nameof(dispursement);
		/// <summary>
		/// There are five glMaster constants, each with its own value. selectGLMasterCommand
		/// further on spells GL in capitals, so search for both glMaster and GLMaster to find the
		/// whole group.
		/// </summary>
		public const string glMaster_Active = nameof(glMaster_Active);
		public const string glMaster_Bank = nameof(glMaster_Bank);
		public const string glMaster_RecordType = nameof(glMaster_RecordType);
		public const string glMaster_ReferenceCode = nameof(glMaster_ReferenceCode);
		public const string glMaster_Subject = nameof(glMaster_Subject);
		/// <summary>
		/// idColumn is the lower-case half of the case pair with IdColumn. is_ActiveColumn also
		/// keeps an underscore after its first word.
		/// </summary>
		public const string idColumn = nameof(idColumn);
		public const string is_ActiveColumn = nameof(is_ActiveColumn);
		public const string matter = nameof(matter);
		public const string operating = nameof(operating);
		/// <summary>
		/// There are six participatingEntity constants: Child and Parent each have a plain form and
		/// an Id form, plus Created_At and Id, all distinct values.
		/// </summary>
		public const string participatingEntityChildColumn = nameof(participatingEntityChildColumn);
		public const string participatingEntityChildIdColumn = nameof(participatingEntityChildIdColumn);
		public const string participatingEntityCreated_AtColumn = nameof(participatingEntityCreated_AtColumn);
		public const string participatingEntityIdColumn = nameof(participatingEntityIdColumn);
		public const string participatingEntityParentColumn = nameof(participatingEntityParentColumn);
		public const string participatingEntityParentIdColumn = nameof(participatingEntityParentIdColumn);
		public const string payment = nameof(payment);
		/// <summary>
		/// The four select...Command constants share a prefix, but each holds its own text.
		/// </summary>
		public const string selectCustomValueCommand = nameof(selectCustomValueCommand);
		public const string selectExpenseEntryCommand = nameof(selectExpenseEntryCommand);
		public const string selectGLMasterCommand = nameof(selectGLMasterCommand);
		public const string selectParticipatingEntityCommand = nameof(selectParticipatingEntityCommand);
		public const string space = nameof(space);
		public const string timeKeeper = nameof(timeKeeper);
		/// <summary>
		/// transactionDate, transactionReference and transactionStatus have no underscore, while
		/// the transaction_ group below has one. The two forms cannot stand in for one another.
		/// </summary>
		public const string transactionDate = nameof(transactionDate);
		public const string transactionReference = nameof(transactionReference);
		public const string transactionStatus = nameof(transactionStatus);
		/// <summary>
		/// There are thirteen transaction_ constants. transaction_Createdby has a lower-case b and
		/// transaction_Total_Override keeps two underscores, and both spellings are part of the
		/// value.
		/// </summary>
		public const string transaction_BillId = nameof(transaction_BillId);
		public const string transaction_Billable = nameof(transaction_Billable);
		public const string transaction_CreatedAt = nameof(transaction_CreatedAt);
		public const string transaction_Createdby = nameof(transaction_Createdby);
		public const string transaction_Description = nameof(transaction_Description);
		public const string transaction_Link = nameof(transaction_Link);
		public const string transaction_Matter = nameof(transaction_Matter);
		public const string transaction_Reversed = nameof(transaction_Reversed);
		public const string transaction_Subject = nameof(transaction_Subject);
		public const string transaction_Template = nameof(transaction_Template);
		public const string transaction_Timekeeper = nameof(transaction_Timekeeper);
		public const string transaction_Total_Override = nameof(transaction_Total_Override);
		public const string transaction_UpdatedAt = nameof(transaction_UpdatedAt);
		public const string trust = nameof(trust);
		/// <summary>
		/// typeG and typeK differ only in their last letter. Together with vender they close the
		/// class in ordinal order.
		/// </summary>
		public const string typeG = nameof(typeG);
		public const string typeK = nameof(typeK);
		public const string vender = nameof(vender);
	}
}

namespace UniversalMigrator.Extract.ValmeRa.Legacy
{
	internal partial record TaskAndCalendarEntry
	{
		/// <summary>
		/// These private const names are visible in every part of this partial record. Key_Id and
		/// the other names also defined in other records do not clash with them.
		/// </summary>
		private const string Date = nameof(Date);
		private const string Entry_Type = nameof(Entry_Type);
		private const string Key_Id = nameof(Key_Id);
		private const string Key_Mtr = nameof(Key_Mtr);
		private const string Key_Tke = nameof(Key_Tke);
		/// <summary>
		/// LegacyQuery has the same value in TaskAndCalendarEntry, TaskAndCalendarEntryTemplate and
		/// TaxRegionPreset, because each comes from the same identifier. Only the record that holds
		/// it tells them apart.
		/// </summary>
		private const string LegacyQuery = nameof(LegacyQuery);
		/// <summary>
		/// Thirteen TaskEntry_ constants follow. RemindAtDate and RemindAtTime are two separate
		/// constants, and so are DateFrom and TimeFrom.
		/// </summary>
		private const string TaskEntry_Category_Id = nameof(TaskEntry_Category_Id);
		private const string TaskEntry_CompletionDate = nameof(TaskEntry_CompletionDate);
		private const string TaskEntry_DateFrom = nameof(TaskEntry_DateFrom);
		private const string TaskEntry_Description = nameof(TaskEntry_Description);
		private const string TaskEntry_IsActive = nameof(TaskEntry_IsActive);
		private const string TaskEntry_IsAllDay = nameof(TaskEntry_IsAllDay);
		private const string TaskEntry_Location = nameof(TaskEntry_Location);
		private const string TaskEntry_Priority = nameof(TaskEntry_Priority);
		private const string TaskEntry_RemindAtDate = nameof(TaskEntry_RemindAtDate);
		private const string TaskEntry_RemindAtTime = nameof(TaskEntry_RemindAtTime);
		private const string TaskEntry_Status = nameof(TaskEntry_Status);
		private const string TaskEntry_Subject = nameof(TaskEntry_Subject);
		private const string TaskEntry_TimeFrom = nameof(TaskEntry_TimeFrom);
		private const string Time = nameof(Time);
	}

	internal partial record TaskAndCalendarEntryTemplate
	{
		/// <summary>
		/// Key_Id and Key_ReferenceCode are private to TaskAndCalendarEntryTemplate and separate
		/// from the other records' Key_ constants, though their values match wherever the names do.
		/// </summary>
		private const string Key_Id = nameof(Key_Id);
		private const string Key_ReferenceCode = nameof(Key_ReferenceCode);
		private const string LegacyQuery = nameof(LegacyQuery);
		private const string TaskEntryTemplate_Subject = nameof(TaskEntryTemplate_Subject);
	}

	internal partial record TaxRegionPreset
	{
		/// <summary>
		/// The CasenetPresetTaxRegions constants are private to TaxRegionPreset. Key_ReferenceCode
		/// matches the template record's constant of that name in value but not in scope.
		/// </summary>
		private const string CasenetPresetTaxRegions_Content_StreetName = nameof(CasenetPresetTaxRegions_Content_StreetName);
		private const string CasenetPresetTaxRegions_DisplayOrder = nameof(CasenetPresetTaxRegions_DisplayOrder);
		private const string CasenetPresetTaxRegions_FileCountry = nameof(CasenetPresetTaxRegions_FileCountry);
		private const string Key_ReferenceCode = nameof(Key_ReferenceCode);
		private const string LegacyQuery = nameof(LegacyQuery);
	}

	/// <summary>
	/// These shared entity column names are internal rather than private, so any class in the
	/// assembly can use them without repeating the text.
	/// </summary>
	internal static class CommonColumns
	{
		public const string Entity_ChangeDate = nameof(Entity_ChangeDate);
		public const string Entity_CreatedById = nameof(Entity_CreatedById);
		public const string Entity_CreationDate = nameof(Entity_CreationDate);
	}

	/// <summary>
	/// CommonNote_Columns and CommonTemplate_Columns both have Desc, IdxCde and RowId with equal
	/// values, so a row read with either class's names asks for the same three names.
	/// </summary>
	internal static class CommonNote_Columns
	{
		public const string Desc = nameof(Desc);
		public const string IdxCde = nameof(IdxCde);
		public const string NteDte = nameof(NteDte);
		public const string RowId = nameof(RowId);
		/// <summary>
		/// TypCDE ends in an upper-case DE while IdxCde ends in a lower-case de, and both spellings
		/// are part of their values.
		/// </summary>
		public const string TypCDE = nameof(TypCDE);
	}

	/// <summary>
	/// ExpDef, NbilSts, Title, TmpType and XclStts exist only in this class, while the note columns
	/// have NteDte and TypCDE instead.
	/// </summary>
	internal static class CommonTemplate_Columns
	{
		public const string Desc = nameof(Desc);
		public const string ExpDef = nameof(ExpDef);
		public const string IdxCde = nameof(IdxCde);
		public const string NbilSts = nameof(NbilSts);
		public const string RowId = nameof(RowId);
		public const string Title = nameof(Title);
		public const string TmpType = nameof(TmpType);
		public const string XclStts = nameof(XclStts);
	}

	/// <summary>
	/// CommonNote_SQL and CommonTemplate_SQL each hold a ViewStatement with the same value, so code
	/// that tells the two apart must go by the class, not the string.
	/// </summary>
	internal static class CommonNote_SQL
	{
		public const string ViewStatement = nameof(ViewStatement);
	}

	internal static class CommonTemplate_SQL
	{
		public const string ViewStatement = nameof(ViewStatement);
	}
}

namespace UniversalMigrator.Extract.ValmeRa.Values
{
	/// <summary>
	/// The culture that values are written in when they are compared with the legacy database's
	/// text.
	/// </summary>
	internal static class Culture
	{
		/// <summary>
		/// Returns CultureInfo.InvariantCulture on every call, so text written with it ignores the
		/// thread culture. For example, 1234.5m.ToString(LegacyDatabase) gives 1234.5 even where
		/// the current culture would give 1234,5.
		/// </summary>
		public static CultureInfo LegacyDatabase => CultureInfo.InvariantCulture;
	}
}

namespace UniversalMigrator.Extract.ValmeRa.Agents
{
	internal abstract partial class Agent<TData, TOptions>
	{
		/// <summary>
		/// These are private consts of the partial generic Agent. They are shared by all of its
		/// parts and are the same for every TData and TOptions.
		/// </summary>
		private const string CheckTransactions = nameof(CheckTransactions);
		private const string ChequePrintingTransactions = nameof(ChequePrintingTransactions);
		private const string Clients = nameof(Clients);
		private const string CommonNotes = nameof(CommonNotes);
		private const string CommonTemplates = nameof(CommonTemplates);
		private const string ContactCategory_MajorClient = nameof(ContactCategory_MajorClient);
		private const string ContactCategory_Role = nameof(ContactCategory_Role);
		private const string ContactCategory_Type = nameof(ContactCategory_Type);
		private const string Contacts = nameof(Contacts);
		private const string CustomFieldDefinitions = nameof(CustomFieldDefinitions);
		private const string CustomFieldValues = nameof(CustomFieldValues);
		private const string DebitMemoTransactions = nameof(DebitMemoTransactions);
		private const string EntityParticipatingEntity = nameof(EntityParticipatingEntity);
		private const string ExpenseEntry = nameof(ExpenseEntry);
		private const string Invoices = nameof(Invoices);
		private const string PracticeAreas = nameof(PracticeAreas);
		/// <summary>
		/// Inside Agent, an expression using the simple name TaskAndCalendarEntry finds this string
		/// constant first. A type with that name must therefore be written with its namespace
		/// there.
		/// </summary>
		private const string TaskAndCalendarEntry = nameof(TaskAndCalendarEntry);
		private const string TaskAndCalendarEntryTemplates = nameof(TaskAndCalendarEntryTemplates);
		private const string TaxRegionPresets = nameof(TaxRegionPresets);
		private const string TimeEntry = nameof(TimeEntry);
		private const string TimeKeepers = nameof(TimeKeepers);
		private const string Users = nameof(Users);
		private const string Vendors = nameof(Vendors);
		/// <summary>
		/// There are eight Custom_..._Definition constants, and all but
		/// Custom_Vendor_ContactName_Definition start with Custom_Matter_. TaxProvince has one
		/// definition here, while Strings has long and short TaxProvince names.
		/// </summary>
		private const string Custom_Matter_GSTApplies_Definition = nameof(Custom_Matter_GSTApplies_Definition);
		private const string Custom_Matter_OpposingAttorney_PracticeArea_Definition = nameof(Custom_Matter_OpposingAttorney_PracticeArea_Definition);
		private const string Custom_Matter_OpposingAttorney_Phone_Definition = nameof(Custom_Matter_OpposingAttorney_Phone_Definition);
		private const string Custom_Matter_OpposingAttorney_PhoneExtension_Definition = nameof(Custom_Matter_OpposingAttorney_PhoneExtension_Definition);
		private const string Custom_Matter_OpposingAttorney_FirmName_Definition = nameof(Custom_Matter_OpposingAttorney_FirmName_Definition);
		private const string Custom_Vendor_ContactName_Definition = nameof(Custom_Vendor_ContactName_Definition);
		private const string Custom_Matter_DestructionDate_Definition = nameof(Custom_Matter_DestructionDate_Definition);
		private const string Custom_Matter_TaxProvince_Definition = nameof(Custom_Matter_TaxProvince_Definition);
		/// <summary>
		/// Billed_NoInvoice_Value is the only constant here whose name ends in _Value.
		/// </summary>
		private const string Billed_NoInvoice_Value = nameof(Billed_NoInvoice_Value);

		/// <summary>
		/// Source is a private nested class, so Source.CommonValues.None and NoneId can be reached
		/// only from code inside Agent.
		/// </summary>
		private static class Source
		{
			public static class CommonValues
			{
				/// <summary>
				/// None and NoneId are two different values, so a check against one does not match
				/// the other.
				/// </summary>
				public const string None = nameof(None);
				public const string NoneId = nameof(NoneId);
			}
		}
	}

	/// <summary>
	/// Holds the GLMasterAgent_GLBankType names for Operating, Trust and Unknown. Unlike the Agent
	/// constants they are internal, so code outside Agent can read them too.
	/// </summary>
	internal static class ValmeRaLocalizationStrings
	{
		public const string GLMasterAgent_GLBankType_Operating = nameof(GLMasterAgent_GLBankType_Operating);
		public const string GLMasterAgent_GLBankType_Trust = nameof(GLMasterAgent_GLBankType_Trust);
		public const string GLMasterAgent_GLBankType_Unknown = nameof(GLMasterAgent_GLBankType_Unknown);
	}

	/// <summary>
	/// Inside namespace ValmeRa.Agents, the simple name Values finds this class before the sibling
	/// ValmeRa.Values namespace. Code there must therefore reach Culture through a longer name.
	/// </summary>
	internal static class Values
	{
		public const string ContactCategory_Vendor = nameof(ContactCategory_Vendor);
		public const string TaskCategory_Limitation = nameof(TaskCategory_Limitation);
	}
}
