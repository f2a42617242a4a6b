namespace UniversalMigrator.Extract.Advologix.Agents;

/// <summary>
/// Names a required member of type T that an agent is given; the members are written out beside
/// the agents that carry the attribute (Injected.cs), as the generator would.
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
internal sealed class InjectAttribute<T> : Attribute
{
	public InjectAttribute(string Name)
	{
		this.Name = Name;
	}

	public string Name { get; }
}
