/*
 * Describes a Lawmatics relationship: a command carrying optional prospect, contact and
 * relationship type ids, and a JSON record that pairs RelationshipJsonAttributes with an empty
 * links record.
 */
using System;
using System.Dynamic;
using System.Text.Json;
using System.Text.Json.Serialization;

using Core.Extensions;
using Core.Presentation.Json;

namespace UniversalMigrator.Connectivity.Lawmatics
{
	public record RelationshipCommand : Command
	{
		public Optional<string?> Prospect_Id { get; init; } = new();
		public Optional<string?> Contact_Id { get; init; } = new();
		public Optional<string?> Relationship_Type_Id { get; init; } = new();

		/// <summary>
		/// Each id is added to the base content under its own property name.
		/// </summary>
		protected override ExpandoObject GetNextContent() => base.GetNextContent()
			.AddCustom(Prospect_Id, nameof(Prospect_Id))
			.AddCustom(Contact_Id, nameof(Contact_Id))
			.AddCustom(Relationship_Type_Id, nameof(Relationship_Type_Id));
	}
	//
	//	Json Base Object for use with Migration Entity and Entity Style Record Identification
	//

	public record RelationshipJson : JsonBase<RelationshipJsonAttributes, RelationshipJsonLinks> { }

	/// <summary>
	/// Declares no links of its own, so only members inherited from JsonLinks apply.
	/// </summary>
	public record RelationshipJsonLinks : JsonLinks { }
}
