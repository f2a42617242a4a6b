using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Honeybook
{
	/// <summary>
	/// Represents a JSON container object containing company information.
	/// </summary>
	public record CompanyJson : JsonBase
	{
		/// <summary>
		/// A Company_Name property.
		/// </summary>
		public string Company_Name { get; init; }
		
		/// <summary>
		/// Gets the Account_Id for Honeybook.
		/// </summary>
		public string Account_Id { get; init; }
		
		/// <summary>
		/// Gets the Owner team member.
		/// </summary>
		public CompanyJsonTeamMember Owner { get; init; }
		
		/// <summary>
		/// Gets the list of team members.
		/// </summary>
		public ImmutableArray<CompanyJsonTeamMember>? Team_Members { get; init; }
		
		/// <summary>
		/// Gets the list of project types.
		/// </summary>
		public ImmutableArray<CompanyJsonProjectType>? Project_Types { get; init; }
		
		/// <summary>
		/// Gets the list of lead sources.
		/// </summary>
		public ImmutableArray<CompanyJsonLeadSource>? Lead_Sources { get; init; }

		/// <inheritdoc />
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			// The base builder runs first so its data comes ahead of the company name, and only
			// the name is added, so owner, team members, project types and lead sources never show
			// in the summary. The collections are nullable, so a missing array stays null rather
			// than empty.
			return base.GetDebuggerDisplayBuilder(Builder)
			           .Data.Add(Company_Name);
		}
	}
}
