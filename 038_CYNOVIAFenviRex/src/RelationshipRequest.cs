/*
 * Request whose content carries three optional ids: matter, contact and relationship type.
 */
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.FenviRex;

public class RelationshipRequest
	: RequestBase
{
	/// <summary>
	/// Adds each id to a new ExpandoObject under a links path, for example Matter_Id under
	/// "links.action".
	/// </summary>
	protected override dynamic? GetNextContent()
	{
		return new ExpandoObject()
			.AddProperty(this.Matter_Id, "links.action")
			.AddProperty(this.Contact_Id, "links.participant")
			.AddProperty(this.RelationshipType_Id, "links.participantType")
			;
	}

	public Optional<long?> Matter_Id { get; set; } = new Optional<long?>();
	public Optional<long?> Contact_Id { get; set; } = new Optional<long?>();
	public Optional<long?> RelationshipType_Id { get; set; } = new Optional<long?>();
}
