using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Galnonix;

/// <summary>
/// Shared fields for activity entries; ExpenseEntryJson adds the expense-specific ones, and this
/// type cannot be deserialized on its own.
/// </summary>
public abstract record ActivityEntryJson : JsonBase
{
	/// <summary>
	/// Every string property defaults to "", so an absent key and an empty value look the same
	/// after reading.
	/// </summary>
	public long AutoId { get; init; }
	public long Status { get; init; }
	public DateTimeOffset Created { get; init; }
	public DateTimeOffset Modified { get; init; }
	public string EntryType { get; init; } = "";
	/// <summary>
	/// EntryDate, HoldRelease and Changed stay raw longs, unlike Created and Modified, which
	/// System.Text.Json parses into DateTimeOffset, so no date conversion happens on read.
	/// </summary>
	public long EntryDate { get; init; }

	/// <summary>
	/// The related <see cref="UserJson"/>, but in the raw ID form (i.e the user's <see cref="JsonBase.Id"/>). Use the
	/// getter <see cref="ActivityEntryJsonExtensions.GetRelatedUser(ActivityEntryJson, IEntityRepository)"/> to retrieve
	/// the related user.
	/// </summary>
	public string UserId { get; init; } = "";

	/// <summary>
	/// The related <see cref="TaskJson"/>, but in the raw ID form (i.e the task's <see cref="JsonBase.Id"/>). Use the
	/// getter <see cref="ActivityEntryJsonExtensions.GetRelatedTask(ActivityEntryJson, IEntityRepository)"/> to
	/// retrieve the related task.
	///
	/// The task related to the activity in general, so this isn't the specific task the activity is related to, so
	/// don't mistake this field with <see cref="ActivityId"/> or <see cref="LinkedEntryId"/>.
	/// </summary>
	public string TaskId { get; init; } = "";

	/// <summary>
	/// The related <see cref="InvoiceJson"/>, but in the raw ID form (i.e the invoice's <see cref="JsonBase.Id"/>). Use
	/// the getter
	/// <see cref="ActivityEntryJsonExtensions.GetRelatedInvoice(ActivityEntryJson, IEntityRepository)"/> to retrieve the
	/// related invoice.
	///
	/// This is the invoice on which the activity entry has been billed on, if it has already been billed.
	/// </summary>
	public string InvoiceId { get; init; } = "";

	/// <summary>
	/// The related <see cref="ActivityJson"/>, but in the raw ID form (i.e the activity's <see cref="JsonBase.Id"/>).
	/// Call the getter <see cref="ActivityEntryJsonExtensions.GetRelatedActivity(ActivityEntryJson, IEntityRepository)"/>
	/// to retrieve the related activity.
	///
	/// The activity to which this time entry (i.e activity entry of type "WorkedTimeActivityJson") is related..
	/// </summary>
	public string ActivityId { get; init; } = "";

	/// <summary>
	/// The related <see cref="CasefileJson"/>, but in the raw ID form (i.e the casefile's <see cref="JsonBase.Id"/>).
	/// Use the getter
	/// <see cref="ActivityEntryJsonExtensions.GetRelatedCasefile(ActivityEntryJson, IEntityRepository)"/> to retrieve
	/// the related casefile.
	/// </summary>
	public string CasefileId { get; init; } = "";

	/// <summary>
	/// The related <see cref="ContactJson"/>, but in the raw ID form (i.e the contact's <see cref="JsonBase.Id"/>).
	/// Use the getter
	/// <see cref="ActivityEntryJsonExtensions.GetRelatedContact(ActivityEntryJson, IEntityRepository)"/> to retrieve
	/// the related contact.
	/// </summary>
	public string ContactId { get; init; } = "";
	/// <summary>
	/// Rate and Amount sit beside WorkedRate and WorkedAmount; these records only carry the values
	/// and never derive one pair from the other.
	/// </summary>
	public decimal Rate { get; init; }
	public decimal Amount { get; init; }
	public string Explanation { get; init; } = "";
	public string Note { get; init; } = "";
	public string HoldStatus { get; init; } = "";
	public long HoldRelease { get; init; }
	/// <summary>
	/// BillingStatus and HoldStatus stay raw strings; no value set is checked when reading.
	/// </summary>
	public string BillingStatus { get; init; } = "";

	/// <summary>
	/// This is set for example when the activity entry is set to <see cref="TaskStatusJson.LinkedToBill">linked to
	/// bill</see>.
	/// </summary>
	public string LinkedEntryId { get; init; } = "";
	public long Changed { get; init; }
	public string OverrideOnceToken { get; init; } = "";
	public string OverrideUserId { get; init; } = "";
	public bool Skip { get; init; }
	public bool CanDelete { get; init; }
	public decimal WorkedAmount { get; init; }
	public decimal WorkedRate { get; init; }
	public string OfficeId { get; init; } = "";
	public bool FromBilling { get; init; }

	/// <summary>
	/// Extends the base display: Explanation goes into the data part, and Amount is appended as a
	/// postfix with a leading space, for example " 150.00".
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Explanation).Postfix.Add($" {Amount}");
	}
}
