/*
 * Names the Dataverse tables this connector uses and maps each table name to the JSON record type
 * that reads it, and each type back to its table name. The string properties hold the local table
 * names, and GetAllValues pairs them and the shared EndpointTablesBase names with their record
 * types. The static constructor builds both frozen lookups from that one list. AppointmentType has
 * no entry in GetAllValues, so it is in neither dictionary.
 */
using System.Collections.Frozen;
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Tornedex;

public static class EndpointTables
{
	public static string AppointmentType { get; } = "curo_appointmenttype";

	public static string ArInvoice { get; } = "curo_arinvoice";

	public static string BankAccount { get; } = "curo_bankaccount";

	public static string Credit { get; } = "curo_credit";

	public static string CreditAllocation { get; } = "curo_creditallocation";

	public static string Disbursement { get; } = "curo_disbursement";

	public static string ExpenseActivity { get; } = "curo_expenseactivity";

	public static string ExpenseActivityTemplate { get; } = "curo_expenseactivitytemplate";

	public static string FeeActivity { get; } = "curo_feeactivity";

	public static string FeeActivityTemplate { get; } = "curo_feeactivitytemplate";

	public static string Matter { get; } = "curo_matter";

	public static string MatterRate { get; } = "curo_matterrate";

	public static string OpposingParty { get; } = "curo_opposingparty";

	public static string Payment { get; } = "curo_payment";

	public static string PaymentAllocation { get; } = "curo_paymentallocation";

	public static string PaymentAllocationType { get; } = "curo_paymentallocationtype";

	public static string PracticeArea { get; } = "curo_practicearea";

	public static string RateClass { get; } = "curo_rateclass";

	public static string TimeActivity { get; } = "curo_timeactivity";

	public static string TimeActivityTemplate { get; } = "curo_timeactivitytemplate";

	public static string Transaction { get; } = "curo_transaction";

	public static string Transfer { get; } = "curo_transfer";

	public static string UtbmsCode { get; } = "curo_ubtmscode";

	public static string WriteOff { get; } = "curo_writeoff";

	/// <summary>
	/// Lookups ignore case, so "CURO_MATTER" finds MatterJson.
	/// </summary>
	public static FrozenDictionary<string, Type> TableToType { get; }
	/// <summary>
	/// Compares types by default equality, so a subclass of a mapped type is not found under its
	/// parent's entry.
	/// </summary>
	public static FrozenDictionary<Type, string> TypeToTable { get; }

	/// <summary>
	/// The property initializers above run before this body, so the names read by GetAllValues are
	/// already set. If the list held two names equal apart from case, or the same type twice,
	/// ToFrozenDictionary would throw here, and every later access to the class would fail with
	/// TypeInitializationException.
	/// </summary>
	static EndpointTables()
	{
		// Reads the list once so that both dictionaries are built from the same entries.
		var values =
			GetAllValues()
				.ToList();

		TableToType =
			values.ToFrozenDictionary(x => x.Chosen,
				x => x.Type,
				StringComparer.InvariantCultureIgnoreCase);

		TypeToTable =
			values.ToFrozenDictionary(x => x.Type, x => x.Chosen);
	}

	private static IEnumerable<(string Chosen, Type Type)> GetAllValues()
	{
		// Entry order does not affect either lookup. Each table name and each type must appear
		// only once.
		return
		[
			(EndpointTablesBase.Account, typeof(AccountBaseJson)),
			(EndpointTablesBase.ActivityMimeAttachment, typeof(ActivityMimeAttachmentJson)),
			(EndpointTablesBase.ActivityParty, typeof(ActivityPartyJson)),
			(EndpointTablesBase.Appointment, typeof(AppointmentJson)),
			(EndpointTablesBase.Attachment, typeof(AttachmentJson)),
			(EndpointTablesBase.Contact, typeof(ContactJson)),
			(EndpointTablesBase.Email, typeof(EmailJson)),
			(EndpointTablesBase.PhoneCall, typeof(PhoneCallJson)),
			(EndpointTablesBase.Role, typeof(RoleJson)),
			(EndpointTablesBase.RoleMember, typeof(RoleMemberJson)),
			(EndpointTablesBase.TaskEntry, typeof(TaskEntryJson)),
			(EndpointTablesBase.Team, typeof(TeamJson)),
			(EndpointTablesBase.TeamMember, typeof(TeamMemberJson)),
			(EndpointTablesBase.SystemUser, typeof(SystemUserJson)),
			(EndpointTablesBase.Attribute, typeof(AttributeJson)),
			(EndpointTablesBase.Connection, typeof(ConnectionJson)),
			(EndpointTablesBase.EntityDefinition, typeof(EntityDefinitionJson)),
			(EndpointTablesBase.RelationshipDefinition, typeof(RelationshipDefinitionJson)),
			(EndpointTablesBase.OptionSetDefinition, typeof(OptionSetDefinitionJson)),
			(ArInvoice, typeof(ArInvoiceJson)),
			(BankAccount, typeof(BankAccountJson)),
			(Credit, typeof(CreditJson)),
			(CreditAllocation, typeof(CreditAllocationJson)),
			(Disbursement, typeof(DisbursementJson)),
			(FeeActivity, typeof(FeeActivityJson)),
			(FeeActivityTemplate, typeof(FeeActivityTemplateJson)),
			(Matter, typeof(MatterJson)),
			(ExpenseActivity, typeof(ExpenseActivityJson)),
			(ExpenseActivityTemplate, typeof(ExpenseActivityTemplateJson)),
			(MatterRate, typeof(MatterRateJson)),
			(OpposingParty, typeof(OpposingPartyJson)),
			(Payment, typeof(PaymentJson)),
			(PaymentAllocation, typeof(PaymentAllocationJson)),
			(PaymentAllocationType, typeof(PaymentAllocationTypeJson)),
			(PracticeArea, typeof(PracticeAreaJson)),
			(RateClass, typeof(RateClassJson)),
			(TimeActivity, typeof(TimeActivityJson)),
			(TimeActivityTemplate, typeof(TimeActivityTemplateJson)),
			(Transaction, typeof(TransactionJson)),
			(Transfer, typeof(TransferJson)),
			(UtbmsCode, typeof(UtbmsCodeJson)),
			(WriteOff, typeof(WriteOffJson))
		];
	}
}
