/*
 * Turns a postal address into a request payload built as an ExpandoObject, filling it with only
 * the fields that hold text. The five address lines are compacted first, so blank lines do not
 * leave gaps. Region is sent under the wire name "CountrySubDivisionCode". ToString and
 * PrintMembers print the raw properties after the base members.
 */
using System.Dynamic;
using System.Linq;
using System.Text;
using UniversalMigrator.Connectivity.Quickbooks;


namespace UniversalMigrator.Connectivity.Quickbooks;
public record PostalAddressRequest : RequestBase
{
	public string Line1 { get; init; }
	public string Line2 { get; init; }
	public string Line3 { get; init; }
	public string Line4 { get; init; }
	public string Line5 { get; init; }
	public string City { get; init; }
	public string Region { get; init; }
	public string PostalCode { get; init; }
	public string Country { get; init; }
	#region Constructor and Serialization.
	protected override object GetNextContent()
	{
		#region Local Variables.
		var Payload = new ExpandoObject();
		// Blank lines are dropped and the rest shift up: with Line1 "A", Line2 blank and Line3
		// "B", Lines is ["A","B"], and these are sent as Line1 and Line2.
		var Lines = new[] { Line1, Line2, Line3, Line4, Line5 }.WhereIsNotBlank().ToArray();
		(string Key, string Value)[] KeyValues = [
			("Line1", Lines.TryGetValue(0)),
			("Line2", Lines.TryGetValue(1)),
			("Line3", Lines.TryGetValue(2)),
			("Line4", Lines.TryGetValue(3)),
			("Line5", Lines.TryGetValue(4)),
			("City", City),
			("CountrySubDivisionCode", Region),
			("PostalCode", PostalCode),
			("Country", Country)];
		#endregion
		#region Execute.
		// After compaction Lines may be shorter than five, which is why the entries read it
		// through TryGetValue rather than by direct index.
		foreach (var (Key, Value) in KeyValues)
		{
			// Fields that are blank are left off the payload entirely instead of being sent empty.
			if (Value.IsNotBlank())
				Payload!.AddProperty(Value, Key);
		}
		#endregion
		#region Return Value.
		return Payload;
		#endregion
	}
	#endregion

	#region Debugging and Diagnostics.
	public override string ToString()
	{
		var Builder = new StringBuilder();
		Builder.Append(nameof(PostalAddressRequest));
		Builder.Append(" { ");
		if (PrintMembers(Builder))
			Builder.Append(' ');
		Builder.Append('}');
		return Builder.ToString();
	}
	/// <summary>
	/// Prints Line1 to Line5 as set, so blank or skipped lines still show here even though the
	/// payload leaves them out.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(", ");
		builder.Append($"{nameof(Line1)} = ");
		builder.Append(Line1);
		builder.Append($", {nameof(Line2)} = ");
		builder.Append(Line2);
		builder.Append($", {nameof(Line3)} = ");
		builder.Append(Line3);
		builder.Append($", {nameof(Line4)} = ");
		builder.Append(Line4);
		builder.Append($", {nameof(Line5)} = ");
		builder.Append(Line5);
		builder.Append($", {nameof(City)} = ");
		builder.Append(City);
		builder.Append($", {nameof(Region)} = ");
		builder.Append(Region);
		builder.Append($", {nameof(PostalCode)} = ");
		builder.Append(PostalCode);
		builder.Append($", {nameof(Country)} = ");
		builder.Append(Country);
		return true;
	}
	#endregion
}
