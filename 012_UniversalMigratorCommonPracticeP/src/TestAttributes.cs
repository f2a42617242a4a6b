// The marker attributes the caches carry for the project's reference tests; no part holds them.
// They hold what they are given and change nothing at run time.

namespace UniversalMigrator.TestAttributes
{
	/// <summary>
	/// Marks a class that other classes may name as a reference.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public sealed class ReferencableClassAttribute : Attribute
	{
	}

	/// <summary>
	/// Names the class a test reaches this one through: the class it builds on, or (by name) the
	/// class that builds on it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = true)]
	public sealed class TestReferenceAttribute : Attribute
	{
		public TestReferenceAttribute()
		{
		}

		public TestReferenceAttribute(Type Reference)
		{
			this.Reference = Reference;
		}

		public Type? Reference { get; }

		public string? ChildOfClassName { get; set; }
	}

	/// <summary>
	/// Names the class that stands for a dependency property in a reference test.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
	public sealed class ReferenceDependencyAttribute(Type Reference) : Attribute
	{
		public Type Reference { get; } = Reference;
	}

	/// <summary>
	/// Marks a cache whose values are kept for the whole run.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public sealed class MemorizeAttribute : Attribute
	{
	}
}

namespace UniversalMigrator.Common.PracticePanther.Agents
{
	/// <summary>
	/// Marks a cache whose settings are options.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	internal sealed class OptionsAttribute : Attribute
	{
	}

	/// <summary>
	/// The caches mark their dependency properties as well as their classes serializable, which
	/// <see cref="System.SerializableAttribute"/> does not allow; this one takes both.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, Inherited = false)]
	internal sealed class SerializableAttribute : Attribute
	{
	}
}
