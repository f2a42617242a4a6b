/*
 * Pairs a contact reference with a relation-type string on an AuditBase keyed by a nullable long,
 * and adds the relation type to its debugger display.
 */
#region using

using System.Text.Json;
using System.Text.Json.Serialization;
using Site.Mvc;
using Site.Mvc.Diagnostics;

#endregion

namespace UniversalMigrator.Connectivity.LollyLaw;

public record ContactRelationJson : AuditBase<long?>
{
	#region  Properties

	public IdReferenceJson<long> Contact { get; init; }

	public string RelationType { get; init; }

	#endregion

	#region Methods

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// The base fills the builder first, then RelationType is passed to its Data.Add.
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(RelationType);
	}

	#endregion
}
