/*
 * Defines the detail record that CardDetailsJson builds on: a string id, a delete code, a version
 * number, and lists of phone numbers and web addresses. Derived detail records call its equality,
 * hashing, printing and copy members before handling their own fields, so every comparison and
 * printout starts with these five values. The constructor sets the id to an empty string and both
 * lists to Empty.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Text;

namespace UniversalMigrator.Connectivity.Leap;

public record ContactDetailsJson : DisplayRecord
{
	protected override Type EqualityContract => typeof(ContactDetailsJson);
	/// <summary>
	/// __Id is what the debugger display uses as the id. It starts as an empty string, and the
	/// default string comparer compares it ordinally, case included.
	/// </summary>
	public string                             __Id                  { get; init; }
	/// <summary>
	/// DeleteCode and Version are plain longs that are compared and hashed by value; both start at
	/// 0.
	/// </summary>
	public long                               DeleteCode            { get; init; }
	public long                               Version               { get; init; }
	public ImmutableArray<PhoneNumberJson>    PhoneNumberList   { get; init; }
	public ImmutableArray<WebAddressJson> WebAddressList { get; init; }


	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	=> base.GetDebuggerDisplayBuilder(Builder)
		.Id.Add(__Id);

	#region Equality members

	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append(value: nameof(ContactDetailsJson));
		builder.Append(value: " { ");
		if (PrintMembers(builder: builder))
			builder.Append(value: ' ');

		builder.Append(value: '}');
		return builder.ToString();
	}

	/// <summary>
	/// Always writes all five members and returns true, which is why CardDetailsJson's PrintMembers
	/// always adds a comma after these entries.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder: builder))
			builder.Append(value: ", ");

		builder.Append(value: nameof(__Id));
		builder.Append(value: " = ");
		builder.Append(value: $"{__Id}");
		builder.Append(value: ", ");
		builder.Append(value: nameof(DeleteCode));
		builder.Append(value: " = ");
		builder.Append(value: DeleteCode.ToString());
		builder.Append(value: ", ");
		builder.Append(value: nameof(Version));
		builder.Append(value: " = ");
		builder.Append(value: Version.ToString());
		builder.Append(value: ", ");
		builder.Append(value: nameof(PhoneNumberList));
		builder.Append(value: " = ");
		builder.Append(value: PhoneNumberList.ToString());
		builder.Append(value: ", ");
		builder.Append(value: nameof(WebAddressList));
		builder.Append(value: " = ");
		builder.Append(value: WebAddressList.ToString());
		return true;
	}

	public override int GetHashCode()
	{
		var hashCode = base.GetHashCode() * -1521134295 +
		               EqualityComparer<string>.Default.GetHashCode(obj: __Id);

		hashCode = hashCode * -1521134295 + EqualityComparer<long>.Default.GetHashCode(obj: DeleteCode);
		hashCode = hashCode * -1521134295 + EqualityComparer<long>.Default.GetHashCode(obj: Version);
		hashCode = hashCode * -1521134295 + EqualityComparer<ImmutableArray<PhoneNumberJson>>
			.Default.GetHashCode(obj: PhoneNumberList);

		hashCode = hashCode * -1521134295 + EqualityComparer<ImmutableArray<WebAddressJson>>
			.Default.GetHashCode(obj: WebAddressList);

		return hashCode;
	}

	/// <summary>
	/// Returns true for the same instance. Otherwise, the DisplayRecord comparison must succeed
	/// before the id, both numbers and both lists are compared; the lists match only when they wrap
	/// the same arrays.
	/// </summary>
	public virtual bool Equals(ContactDetailsJson other)
	{
		if (ReferenceEquals(objA: this, objB: other))
			return true;

		return base.Equals(other: other) &&
		       EqualityComparer<string>.Default.Equals(x: __Id, y: other.__Id) &&
		       EqualityComparer<long>.Default.Equals(x: DeleteCode, y: other.DeleteCode) &&
		       EqualityComparer<long>.Default.Equals(x: Version, y: other.Version) &&
		       EqualityComparer<ImmutableArray<PhoneNumberJson>>.Default.Equals(x: PhoneNumberList,
			       y: other.PhoneNumberList) &&
		       EqualityComparer<ImmutableArray<WebAddressJson>>.Default.Equals(x: WebAddressList,
			       y: other.WebAddressList);
	}

	/// <summary>
	/// Runs for with expressions on this record, and on CardDetailsJson too through the base call
	/// in its copy constructor.
	/// </summary>
	protected ContactDetailsJson(ContactDetailsJson original) : base(original: original)
	{
		__Id = original.__Id;
		DeleteCode = original.DeleteCode;
		Version = original.Version;
		PhoneNumberList = original.PhoneNumberList;
		WebAddressList = original.WebAddressList;
	}

	#endregion

	public ContactDetailsJson()
	{
		__Id = "";
		PhoneNumberList = ImmutableArray<PhoneNumberJson>.Empty;
		WebAddressList = ImmutableArray<WebAddressJson>.Empty;
	}
}
