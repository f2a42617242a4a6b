namespace UniversalMigrator.Extract.PcLaw2021.Agents
{
	/// <summary>
	/// Marks an agent that hands each record on as it is read.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	internal sealed class PipeAttribute : Attribute
	{
	}

	/// <summary>
	/// Marks a class that holds legacy records for the agents to look up.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	internal sealed class CacheAttribute : Attribute
	{
	}

	/// <summary>
	/// The statement that indexes a cache's table, one for each statement.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	internal sealed class IndexAttribute(string Statement) : Attribute
	{
		public string Statement { get; } = Statement;
	}

	/// <summary>
	/// Marks a property that the engine fills from the run's options and services.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	internal sealed class AgentOptionAttribute : Attribute
	{
	}
}
