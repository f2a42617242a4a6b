/*
 * Options record adding two optional concurrency settings, a group count and items per group, to
 * the injector options, and extending debugger display, text, hashing, equality and copying so
 * both values take part.
 */
using System.Text;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Agents;
public abstract record ConcurrentInjectorAgentOptionsBase : InjectorAgentOptionsBase
{
	public int? Concurrent_Groups { get; init; }
	public int? Concurrent_ItemsPerGroup { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Postfix.AddExpression(Concurrent_Groups)
			.Postfix.AddExpression(Concurrent_ItemsPerGroup);
	}
	public override string ToString()
	{
		StringBuilder builder = new();
		builder.Append("ConcurrentInjectorAgentOptionsBase");
		builder.Append(" { ");
		if (PrintMembers(builder))
			builder.Append(' ');

		builder.Append('}');
		return builder.ToString();
	}
	protected override bool PrintMembers(StringBuilder builder)
	{
		// A comma separates these values from the base members only when the base printed any.
		if (base.PrintMembers(builder))
			builder.Append(", ");

		builder.Append("Concurrent_Groups = ");
		// A null value prints as empty text, giving for example "Concurrent_Groups = , ".
		builder.Append(Concurrent_Groups.ToString());
		builder.Append(", Concurrent_ItemsPerGroup = ");
		builder.Append(Concurrent_ItemsPerGroup.ToString());
		return true;
	}

	public override int GetHashCode()
	{
		// Folds each value into the base hash by multiplying by a constant and then adding; a null
		// value hashes as 0.
		return (base.GetHashCode() * -1521134295 + EqualityComparer<int?>.Default.GetHashCode(Concurrent_Groups)) * -1521134295
			+ EqualityComparer<int?>.Default.GetHashCode(Concurrent_ItemsPerGroup);
	}
	public virtual bool Equals(ConcurrentInjectorAgentOptionsBase? other)
	{
		return ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<int?>.Default.Equals(Concurrent_Groups, other.Concurrent_Groups)
			&& EqualityComparer<int?>.Default.Equals(Concurrent_ItemsPerGroup, other.Concurrent_ItemsPerGroup));
	}
	/// <summary>
	/// Copy constructor used by with-expressions; it copies the base state first, then both values.
	/// </summary>
	protected ConcurrentInjectorAgentOptionsBase(ConcurrentInjectorAgentOptionsBase original) : base(original)
	{
		Concurrent_Groups = original.Concurrent_Groups;
		Concurrent_ItemsPerGroup = original.Concurrent_ItemsPerGroup;
	}
	protected ConcurrentInjectorAgentOptionsBase() { }
}
