/*
 * Defines a contact record that adds no data to DisplayRecord; its members only pass through to
 * the base. EqualityContract gives it a type identity separate from its base and from derived
 * records such as CardJson.
 */
using System;
using System.Text;

namespace UniversalMigrator.Connectivity.Leap;

public record ContactJson : DisplayRecord
{
	protected override Type EqualityContract => typeof(ContactJson);

	#region Equality members

	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append(value: nameof(ContactJson));
		builder.Append(value: " { ");
		if (PrintMembers(builder: builder))
			builder.Append(value: ' ');

		builder.Append(value: '}');
		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	=> base.PrintMembers(builder: builder);

	public override int GetHashCode()
	=> base.GetHashCode();

	public virtual bool Equals(ContactJson other)
	 => ReferenceEquals(objA: this, objB: other)
		 || base.Equals(other: other);

	protected ContactJson(ContactJson original) : base(original: original)
	{
	}

	#endregion

	public ContactJson()
	{
	}
}
