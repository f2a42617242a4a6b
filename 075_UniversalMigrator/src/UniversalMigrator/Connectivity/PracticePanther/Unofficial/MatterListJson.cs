using System.Collections.Immutable;
using System.Diagnostics;
using System.Text;

namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;

/// <summary>
/// Contains the data for a matter record to be used in list operations
/// </summary>
[DebuggerDisplay("{GetDebuggerDisplay(),nq}", Name = nameof(MatterListJson))]
public record MatterListJson : JsonBase
{
	/// <summary>
	/// Gets a numeric value indicating which hourly rate type to apply
	/// </summary>
	public int HourlyRateType { get; init; }

	/// <summary>
	/// Gets a list of values for any custom fields defined in PracticePather
	/// </summary>
	public ImmutableList<CustomFieldValueJson> CustomFieldValues { get; init; } = [];

	/// <summary>
	/// Gets a string value that contains a comma-delimited list of tags attached to the matter
	/// </summary>
	public string TagsDelimited { get; init; } = string.Empty;

	/// <summary>
	/// Gets a numeric value representing the total unpaid invoices due
	/// </summary>
	public double InvoicesDue { get; init; }

	/// <summary>
	/// Gets a string value that indicates the name of the status that is currently assigned to the matter
	/// </summary>
	public string StatusName { get; init; } = string.Empty;

	/// <summary>
	/// Gets a value indicating whether a project is selected for the matter
	/// </summary>
	public bool IsProjectSelected { get; init; }

	/// <summary>
	/// Gets the name of the matter
	/// </summary>
	public string Name { get; init; } = string.Empty;

	/// <summary>
	/// Gets an object that represents the client that the matter is associated with
	/// </summary>
	public AccountJson Account { get; init; } = default!;

	/// <summary>
	/// Gets a value representing the due date of the invoices associated with the matter
	/// </summary>
	public DateTimeOffset? DueDate { get; init; }

	/// <summary>
	/// Gets a value representing the date that the matter was opened
	/// </summary>
	public DateTimeOffset? OpenDate { get; init; }

	/// <summary>
	/// Gets a value representing the date that the matter was closed
	/// </summary>
	public DateTimeOffset? CloseDate { get; init; }

	/// <summary>
	/// Gets the date the record was created as a string (ISO), as in the matter was added to the PracticePanther system
	/// </summary>
	public DateTimeOffset CreatedDate { get; init; }

	/// <summary>
	/// Gets the date the record was last modified
	/// </summary>
	public DateTimeOffset? LastModifiedDate { get; init; }

	/// <summary>
	/// Gets a Boolean value that indicates whether any invoices associated with the matter do not meet minimum billing standards for the firm.
	/// </summary>
	public bool EvergreenIsAlert { get; init; }

	/// <summary>
	/// Gets a Boolean value that indicates whether the Evergreen feature is enabled for the matter
	/// </summary>
	public bool EvergreenIsOn { get; init; }

	/// <summary>
	/// Gets a numeric value that indicates the Evergreen minimum billing amount
	/// </summary>
	public double EvergreenAmount { get; init; }

	/// <summary>
	/// Gets a boolean value that determines whether charges will display on all bills if the invoice total is less than the minimum range configured for evergreen.
	/// </summary>
	public bool IsAddEvergreenToInvoice { get; init; }

	/// <summary>
	/// Gets an enumerable value indicating whether the matter is open, closed, or pending
	/// </summary>
	public MatterStatus Status { get; init; }

	/// <summary>
	/// Gets a list of users that are assigned to the matter
	/// </summary>
	public ImmutableArray<UserReferenceJson>? AssignedTo { get; init; }
	/// <summary>
	/// Gets the user that originated the matter
	/// </summary>
	public UserReferenceJson OriginatedBy { get; init; } = default!;

	/// <summary>
	/// Gets a value indicating the number assigned to the matter
	/// </summary>
	public int? Number { get; init; }

	/// <summary>
	/// Gets a list of GUIDs for any users that are assigned to the matter
	/// </summary>
	public ImmutableList<string> AssignedToGuids { get; init; } = [];
	/// <summary>
	/// Gets a list of tags attached to the matter
	/// </summary>
	public ImmutableList<TagJson>? Tags { get; init; } = [];
	/// <summary>
	/// Gets the name of any tags that are attached to the matter
	/// </summary>
	public ImmutableList<string> TagNames { get; init; } = [];
	/// <summary>
	/// Gets a value indicating the total amount paid
	/// </summary>
	public decimal Paid { get; init; }
	/// <summary>
	/// Gets a value indicating the trusted balance for the matter
	/// </summary>
	public decimal TrustBalance { get; init; }
	/// <summary>
	/// Gets a value indicating the current unpaid balance
	/// </summary>
	public decimal Balance { get; init; }
	/// <summary>
	/// Gets a value indicating the amount of work charged
	/// </summary>
	public decimal Billable { get; init; }
	/// <summary>
	/// Gets a value indicating the default hourly rate
	/// </summary>
	public object PresetProjectRate { get; init; } = default!;

	/// <summary>
	/// Gets the formatted name and number of the matter, if a number is assigned
	/// </summary>
	public string NameAndNumber { get; init; } = string.Empty;
	/// <summary>
	/// Gets a guid that refers to the client for the matter
	/// </summary>
	public string AccountGuid { get; init; } = string.Empty;
	/// <inheritdoc />
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// NameAndNumber is used as the debugger label because it combines the name with the number
		// when one is assigned, which is enough to tell matters apart in a list.
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.NameAndNumber);
	}

	/// <inheritdoc />
	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append(nameof(MatterListJson));
		builder.Append(" { ");

		if (PrintMembers(builder))
			builder.Append(' ');

		builder.Append('}');
		return builder.ToString();
	}

	/// <inheritdoc />
	protected override bool PrintMembers(StringBuilder builder)
	{
		// The base call prints Guid first, so the output always begins with "Guid = ..." followed
		// by the matter fields in declaration order.
		if (base.PrintMembers(builder))
			builder.Append(", ");

		builder.Append("HourlyRateType = ");
		builder.Append(this.HourlyRateType.ToString());
		builder.Append(", CustomFieldValues = ");
		builder.Append(this.CustomFieldValues);
		builder.Append(", TagsDelimited = ");
		builder.Append(this.TagsDelimited);
		builder.Append(", InvoicesDue = ");
		// InvoicesDue and EvergreenAmount are double while Paid, Balance and the other money
		// fields are decimal; the two kinds format differently and must not be mixed in arithmetic
		// without a cast.
		builder.Append(this.InvoicesDue.ToString());
		builder.Append(", StatusName = ");
		builder.Append(this.StatusName);
		builder.Append(", IsProjectSelected = ");
		builder.Append(this.IsProjectSelected.ToString());
		builder.Append(", Name = ");
		builder.Append(this.Name);
		builder.Append(", Account = ");
		// Account and OriginatedBy default to null despite non-nullable types; Append(object)
		// writes nothing for null instead of throwing, so ToString stays usable on partially
		// filled records.
		builder.Append(this.Account);
		builder.Append(", DueDate = ");
		// ToString on a null Nullable<DateTimeOffset> returns an empty string, so unset dates
		// print as blank instead of throwing.
		builder.Append(this.DueDate.ToString());
		builder.Append(", OpenDate = ");
		builder.Append(this.OpenDate.ToString());
		builder.Append(", CloseDate = ");
		builder.Append(this.CloseDate.ToString());
		builder.Append(", CreatedDate = ");
		builder.Append(this.CreatedDate.ToString());
		builder.Append(", LastModifiedDate = ");
		builder.Append(this.LastModifiedDate.ToString());
		builder.Append(", EvergreenIsAlert = ");
		builder.Append(this.EvergreenIsAlert.ToString());
		builder.Append(", EvergreenIsOn = ");
		builder.Append(this.EvergreenIsOn.ToString());
		builder.Append(", EvergreenAmount = ");
		builder.Append(this.EvergreenAmount.ToString());
		builder.Append(", IsAddEvergreenToInvoice = ");
		builder.Append(this.IsAddEvergreenToInvoice.ToString());
		builder.Append(", Status = ");
		builder.Append(this.Status.ToString());
		builder.Append(", AssignedTo = ");
		// For a null AssignedTo this prints an empty string. For a present array, ImmutableArray's
		// ToString prints its type name, not the users.
		builder.Append(this.AssignedTo.ToString());
		builder.Append(", OriginatedBy = ");
		builder.Append(this.OriginatedBy);
		builder.Append(", Number = ");
		// A null Number prints as empty, which tells it apart from a matter explicitly numbered 0.
		builder.Append(this.Number.ToString());
		builder.Append(", AssignedToGuids = ");
		builder.Append(this.AssignedToGuids);
		builder.Append(", Tags = ");
		// Tags is nullable even though it defaults to an empty list, so a payload with an explicit
		// null can leave it null. Append writes nothing in that case.
		builder.Append(this.Tags);
		builder.Append(", TagNames = ");
		builder.Append(this.TagNames);
		builder.Append(", Paid = ");
		builder.Append(this.Paid.ToString());
		builder.Append(", TrustBalance = ");
		builder.Append(this.TrustBalance.ToString());
		builder.Append(", Balance = ");
		builder.Append(this.Balance.ToString());
		builder.Append(", Billable = ");
		builder.Append(this.Billable.ToString());
		builder.Append(", PresetProjectRate = ");
		// PresetProjectRate is an untyped object, so its printed form depends on whatever the
		// deserializer produced for it.
		builder.Append(this.PresetProjectRate);
		builder.Append(", NameAndNumber = ");
		builder.Append(this.NameAndNumber);
		builder.Append(", AccountGuid = ");
		builder.Append(this.AccountGuid);
		return true;
	}
}
