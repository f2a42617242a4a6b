/*
 * Defines expert witness types as attribute-only records that carry just a name. They are read
 * through a query endpoint keyed by string id, and Name is added to their debugger display.
 */
namespace UniversalMigrator.Connectivity.CasePeer
{
	public class ExpertWitnessTypeEndpoint : QueryEndpoint<ExpertWitnessTypeJson, string>
	{
	}
	public record ExpertWitnessTypeJson : JsonBase<string, ExpertWitnessTypeJsonAttributes>
	{
	}
	public record ExpertWitnessTypeJsonAttributes : System.Text.Json.JsonRecord
	{
		public string Name { get; init; }
		
		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
	}
}
