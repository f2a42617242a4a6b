/*
 * Models a bill as returned by the service. InvoiceJson carries two references, currency, status,
 * two optional dates and five decimal totals, while InvoiceForeignKeysJson carries its links: an
 * action list, a division and the other participant. InvoiceJson names InvoiceForeignKeysJson as
 * the foreign-key type argument of JsonBase, which ties the two together. Both are immutable
 * records with readonly fields behind init accessors, and each writes out Equals, GetHashCode,
 * ToString and PrintMembers over its own fields after delegating to its base record. Adding a
 * field means updating the field, the property, Equals, GetHashCode and PrintMembers together so
 * they stay consistent.
 */
using System.Dynamic;
using System.Text.Json.Serialization;
using System.Collections.Immutable;
using CYNOVIA.FenviRex;
using System.Text.Json;
using System.Text;
using Nito.AsyncEx;
using System.Collections.Concurrent;

namespace CYNOVIA.FenviRex;

public record InvoiceJson
	: JsonBase<long, InvoiceForeignKeysJson>
	{

	/// <summary>
	/// Sets no defaults, so unlike ExpenseActivityJson the two references and Currency stay null
	/// unless they are set during initialization or deserialization.
	/// </summary>
	public InvoiceJson()
		{
		}

	/// <summary>
	/// True for the same instance, or else when base.Equals holds and all eleven fields match. Two
	/// nullable dates are equal when both are null or both hold the same point in time, even if
	/// their offsets differ.
	/// </summary>
	public new virtual bool Equals(InvoiceJson? other) =>
		(object)this == other
		|| base.Equals(other)
		&& EqualityComparer<string>.Default.Equals(ourReference, other.ourReference)
		&& EqualityComparer<string>.Default.Equals(theirReference, other.theirReference)
		&& EqualityComparer<string>.Default.Equals(currency, other.currency)
		&& EqualityComparer<InvoiceJsonStatus>.Default.Equals(status, other.status)
		&& EqualityComparer<DateTimeOffset?>.Default.Equals(invoiceDate, other.invoiceDate)
		&& EqualityComparer<DateTimeOffset?>.Default.Equals(dueDate, other.dueDate)
		&& EqualityComparer<decimal>.Default.Equals(totalInclusive, other.totalInclusive)
		&& EqualityComparer<decimal>.Default.Equals(totalExclusive, other.totalExclusive)
		&& EqualityComparer<decimal>.Default.Equals(totalSalesTax, other.totalSalesTax)
		&& EqualityComparer<decimal>.Default.Equals(totalPaid, other.totalPaid)
		&& EqualityComparer<decimal>.Default.Equals(totalDue, other.totalDue)
		;

	/// <summary>
	/// Folds in the fields in the same order that Equals compares them. A null string or a missing
	/// date contributes 0 before the next multiplication.
	/// </summary>
	public override int GetHashCode() =>
		(
			(
				(
					(
						(
							(
								(
									(
										(
											(
												base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ourReference)
											) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(theirReference)
										) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(currency)
									) * -1521134295 + EqualityComparer<InvoiceJsonStatus>.Default.GetHashCode(status)
								) * -1521134295 + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(invoiceDate)
							) * -1521134295 + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(dueDate)
						) * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode(totalInclusive)
					) * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode(totalExclusive)
				) * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode(totalSalesTax)
			) * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode(totalPaid)
		) * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode(totalDue)
		;

    public override string ToString ()
	    {
		    StringBuilder stringBuilder = new StringBuilder();
		    stringBuilder.Append("InvoiceJson");
		    stringBuilder.Append(" { ");
		    // PrintMembers always ends by returning true, so the space before the closing brace is
		    // always added.
		    if (this.PrintMembers(stringBuilder))
			    stringBuilder.Append(' ');
		    stringBuilder.Append('}');
		    return stringBuilder.ToString();
	    }

	protected override bool PrintMembers (StringBuilder builder)
		{
		    if (base.PrintMembers(builder))
			    builder.Append(", ");
		    builder.Append("OurReference = ");
		    // The string fields are appended as objects, so a null reference prints as nothing
		    // instead of throwing.
		    builder.Append((object) this.OurReference);
		    builder.Append(", TheirReference = ");
		    builder.Append((object) this.TheirReference);
		    builder.Append(", Currency = ");
		    builder.Append((object) this.Currency);
		    builder.Append(", Status = ");
		    // Status prints as its enum member name, or as its number when the value matches no
		    // member.
		    builder.Append(this.Status.ToString());
		    builder.Append(", InvoiceDate = ");
		    // Nullable ToString returns an empty string when there is no value, so a missing date
		    // prints as InvoiceDate = followed directly by the comma.
		    builder.Append(this.InvoiceDate.ToString());
		    builder.Append(", DueDate = ");
		    builder.Append(this.DueDate.ToString());
		    builder.Append(", TotalInclusive = ");
		    builder.Append(this.TotalInclusive.ToString());
		    builder.Append(", TotalExclusive = ");
		    builder.Append(this.TotalExclusive.ToString());
		    builder.Append(", TotalSalesTax = ");
		    builder.Append(this.TotalSalesTax.ToString());
		    builder.Append(", TotalPaid = ");
		    builder.Append(this.TotalPaid.ToString());
		    builder.Append(", TotalDue = ");
		    builder.Append(this.TotalDue.ToString());
		    return true;
	    }

	public string OurReference
		{
		get => ourReference;
		init => ourReference = value;
		}

	public string TheirReference
		{
		get => theirReference;
		init => theirReference = value;
		}

	public string Currency
		{
		get => currency;
		init => currency = value;
		}

	public InvoiceJsonStatus Status
		{
		get => status;
		init => status = value;
		}

	/// <summary>
	/// Both dates are read and written through NullableDateTimeOffsetParseJsonConverter instead of
	/// the default DateTimeOffset handling.
	/// </summary>
	[ System.Text.Json.Serialization.JsonConverter(typeof(NullableDateTimeOffsetParseJsonConverter)) ]
	public DateTimeOffset? InvoiceDate
		{
		get => invoiceDate;
		init => invoiceDate = value;
		}

	[ System.Text.Json.Serialization.JsonConverter(typeof(NullableDateTimeOffsetParseJsonConverter)) ]
	public DateTimeOffset? DueDate
		{
		get => dueDate;
		init => dueDate = value;
		}

	public decimal TotalInclusive
		{
		get => totalInclusive;
		init => totalInclusive = value;
		}

	public decimal TotalExclusive
		{
		get => totalExclusive;
		init => totalExclusive = value;
		}

	public decimal TotalSalesTax
		{
		get => totalSalesTax;
		init => totalSalesTax = value;
		}

	public decimal TotalPaid
		{
		get => totalPaid;
		init => totalPaid = value;
		}

	public decimal TotalDue
		{
		get => totalDue;
		init => totalDue = value;
		}

	readonly string ourReference;
	readonly string theirReference;
	readonly string currency;
	readonly InvoiceJsonStatus status;
	readonly DateTimeOffset? invoiceDate;
	readonly DateTimeOffset? dueDate;
	readonly decimal totalInclusive;
	readonly decimal totalExclusive;
	readonly decimal totalSalesTax;
	readonly decimal totalPaid;
	readonly decimal totalDue;
	}

/// <summary>
/// Holds the link values for an invoice. Action is a nullable immutable array of strings, while
/// Division and TheirParticipant are single strings.
/// </summary>
public record InvoiceForeignKeysJson
	: ForeignKeysJson
	{

	public InvoiceForeignKeysJson()
		{
		}

	/// <summary>
	/// Action uses ImmutableArray equality, which compares the wrapped array instance and not its
	/// items, so two separately built arrays holding the same strings count as different; two
	/// missing arrays are equal.
	/// </summary>
	public new virtual bool Equals(InvoiceForeignKeysJson? other) =>
		(object)this == other
		|| base.Equals(other)
		&& EqualityComparer<ImmutableArray<string>?>.Default.Equals(action, other.action)
		&& EqualityComparer<string>.Default.Equals(division, other.division)
		&& EqualityComparer<string>.Default.Equals(theirParticipant, other.theirParticipant)
		;

	/// <summary>
	/// Action's hash also comes from the wrapped array instance, which matches how Equals treats
	/// it, and a missing array contributes 0.
	/// </summary>
	public override int GetHashCode() =>
		(
			(
				(
					base.GetHashCode() * -1521134295 + EqualityComparer<ImmutableArray<string>?>.Default.GetHashCode(action)
				) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(division)
			) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(theirParticipant)
		)
		;

    public override string ToString ()
	    {
		    StringBuilder stringBuilder = new StringBuilder();
		    stringBuilder.Append("InvoiceForeignKeysJson");
		    stringBuilder.Append(" { ");
		    if (this.PrintMembers(stringBuilder))
			    stringBuilder.Append(' ');
		    stringBuilder.Append('}');
		    return stringBuilder.ToString();
	    }

	protected override bool PrintMembers (StringBuilder builder)
		{
		    if (base.PrintMembers(builder))
			    builder.Append(", ");
		    builder.Append("Action = ");
		    // A missing Action prints as empty text, because Nullable ToString returns an empty
		    // string when there is no value.
		    builder.Append(this.Action.ToString());
		    builder.Append(", Division = ");
		    builder.Append((object) this.Division);
		    builder.Append(", TheirParticipant = ");
		    builder.Append((object) this.TheirParticipant);
		    return true;
	    }

	public ImmutableArray<string>? Action
		{
		get => action;
		init => action = value;
		}

	public string Division
		{
		get => division;
		init => division = value;
		}

	public string TheirParticipant
		{
		get => theirParticipant;
		init => theirParticipant = value;
		}

	readonly ImmutableArray<string>? action;
	readonly string division;
	readonly string theirParticipant;
	}
