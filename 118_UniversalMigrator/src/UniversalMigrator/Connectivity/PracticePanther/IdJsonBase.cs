/*
 * Declares the id-bearing record that every endpoint's TJson must derive from. It adds nothing to
 * JsonRecord<string>, and each override only defers to the base. ToString prints the IdJsonBase
 * name before and after the colon, then the base members.
 */
using System;
using System.Dynamic;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.PracticePanther;

public record IdJsonBase
	: JsonRecord<string>
{
	public override string ToString()
	{
		var Builder = new StringBuilder($"{nameof(IdJsonBase)}");
		Builder.Append($": {nameof(IdJsonBase)}");
		if(PrintMembers(Builder)) Builder.Append(' ');
		Builder.Append('}');
		return Builder.ToString();
	}
	protected override bool PrintMembers(StringBuilder builder)
		=> base.PrintMembers(builder);
	public override int GetHashCode() => base.GetHashCode();
	public virtual bool Equals(IdJsonBase? other)
		=> ReferenceEquals(this, other) || base.Equals(other);
	protected IdJsonBase(IdJsonBase original)
		: base(original) { }
	public IdJsonBase() { }
}
