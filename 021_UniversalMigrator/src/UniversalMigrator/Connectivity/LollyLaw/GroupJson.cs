/*
 * Gives a group a name on an AuditBase keyed by a non-nullable long, and shows the name plus
 * deleted status in its debugger display.
 */
#region using

using System.Text.Json;
using System.Text.Json.Serialization;
using Site.Mvc;
using Site.Mvc.Diagnostics;

#endregion

namespace UniversalMigrator.Connectivity.LollyLaw;

public record GroupJson : AuditBase<long>
{
	#region  Properties

	public string Name { get; init; }

	#endregion

	#region Methods

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Deleted comes from the base class; its status is set after the name data is added.
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Name).Status.IsDeleted(Deleted);
	}

	#endregion

}
