namespace UniversalMigrator.Extract.RocketMatter.Agents
{
	using UniversalMigrator.Agents;
	using UniversalMigrator.Connectivity.RocketMatter;

	/// <summary>
	/// Context of the agent.
	/// </summary>
	internal record AgentContext : QueryExtractorInputContext
	{
		#region Properties
		/// <summary>
		/// <see cref="ApiClient"/>.
		/// </summary>
		public required ApiClient ApiClient { get; init; }
		#endregion
	}
}
