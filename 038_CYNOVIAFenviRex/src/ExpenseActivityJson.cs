/*
 * Holds one expense activity as read back from the service. It is an immutable record whose six
 * values sit in readonly fields, set only through init accessors, on top of the JsonBase id and
 * foreign-key part. Equals, GetHashCode and PrintMembers are written out by hand, and each handles
 * the base record first and then the same six fields in the same order. A field added later must
 * be added to the field list, its property and each of those three methods.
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

public record ExpenseActivityJson
	: JsonBase<long, ExpenseActivityForeignKeysJson>
	{

	public ExpenseActivityJson()
		{
		// Gives Description a non-null empty string by default; init accessors run after the
		// constructor, so an object initializer or the deserializer can still replace it, even
		// with null.
		description = "";
		}

	/// <summary>
	/// Because &amp;&amp; binds tighter than ||, this is true for the same instance, or else when
	/// base.Equals holds and all six fields match. Strings compare ordinally, and the two
	/// DateTimeOffset values match when they are the same point in time, even if their offsets
	/// differ.
	/// </summary>
	public new virtual bool Equals(ExpenseActivityJson? other) =>
		(object)this == other
		|| base.Equals(other)
		&& EqualityComparer<DateTimeOffset>.Default.Equals(date, other.date)
		&& EqualityComparer<string>.Default.Equals(description, other.description)
		&& EqualityComparer<decimal>.Default.Equals(quantity, other.quantity)
		&& EqualityComparer<decimal>.Default.Equals(unitPrice, other.unitPrice)
		&& EqualityComparer<bool>.Default.Equals(unitPriceIncludesTax, other.unitPriceIncludesTax)
		&& EqualityComparer<DateTimeOffset>.Default.Equals(enteredTimestamp, other.enteredTimestamp)
		;

	/// <summary>
	/// Starts from the base hash and folds in each field in turn: the running value is multiplied
	/// by the constant and the field's hash is added, so the order of the fields affects the
	/// result.
	/// </summary>
	public override int GetHashCode() =>
		(
			(
				(
					(
						(
							(
								base.GetHashCode() * -1521134295 + EqualityComparer<DateTimeOffset>.Default.GetHashCode(date)
							) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(description)
						) * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode(quantity)
					) * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode(unitPrice)
				) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(unitPriceIncludesTax)
			) * -1521134295 + EqualityComparer<DateTimeOffset>.Default.GetHashCode(enteredTimestamp)
		)
		;

    public override string ToString ()
	    {
		    StringBuilder stringBuilder = new StringBuilder();
		    stringBuilder.Append("ExpenseActivityJson");
		    stringBuilder.Append(" { ");
		    // PrintMembers always returns true here, so a space always separates the last member
		    // from the closing brace, as in ExpenseActivityJson { ..., EnteredTimestamp = ... }.
		    if (this.PrintMembers(stringBuilder))
			    stringBuilder.Append(' ');
		    stringBuilder.Append('}');
		    return stringBuilder.ToString();
	    }

	protected override bool PrintMembers (StringBuilder builder)
		{
		    if (base.PrintMembers(builder))
			    builder.Append(", ");
		    builder.Append("Date = ");
		    // Date, the two decimals, the flag and EnteredTimestamp use parameterless ToString, so
		    // the dates and decimals print in the current culture's format.
		    builder.Append(this.Date.ToString());
		    builder.Append(", Description = ");
		    builder.Append((object) this.Description);
		    builder.Append(", Quantity = ");
		    builder.Append(this.Quantity.ToString());
		    builder.Append(", UnitPrice = ");
		    builder.Append(this.UnitPrice.ToString());
		    builder.Append(", UnitPriceIncludesTax = ");
		    builder.Append(this.UnitPriceIncludesTax.ToString());
		    builder.Append(", EnteredTimestamp = ");
		    builder.Append(this.EnteredTimestamp.ToString());
		    return true;
	    }

	public DateTimeOffset Date
		{
		get => date;
		init => date = value;
		}

	public string Description
		{
		get => description;
		init => description = value;
		}

	public decimal Quantity
		{
		get => quantity;
		init => quantity = value;
		}

	public decimal UnitPrice
		{
		get => unitPrice;
		init => unitPrice = value;
		}

	/// <summary>
	/// Reading and writing this flag go through BoolJsonConverter_TF instead of the serializer's
	/// built-in boolean handling.
	/// </summary>
	[ System.Text.Json.Serialization.JsonConverter(typeof(BoolJsonConverter_TF)) ]
	public bool UnitPriceIncludesTax
		{
		get => unitPriceIncludesTax;
		init => unitPriceIncludesTax = value;
		}

	public DateTimeOffset EnteredTimestamp
		{
		get => enteredTimestamp;
		init => enteredTimestamp = value;
		}

	readonly DateTimeOffset date;
	readonly string description;
	readonly decimal quantity;
	readonly decimal unitPrice;
	readonly bool unitPriceIncludesTax;
	readonly DateTimeOffset enteredTimestamp;
	}
