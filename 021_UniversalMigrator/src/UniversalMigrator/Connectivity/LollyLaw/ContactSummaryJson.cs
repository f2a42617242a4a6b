/*
 * Carries a contact's company and three name parts on a JsonBase keyed by a long, and adds all
 * four to its debugger display after the base class's own entries.
 */
#region using

using System.Text.Json;
using System.Text.Json.Serialization;
using Site.Mvc;
using Site.Mvc.Diagnostics;

#endregion

namespace UniversalMigrator.Connectivity.LollyLaw;

public record ContactSummaryJson : JsonBase<long>
{
	#region  Properties

	public string Company { get; init; }

	public string FirstName { get; init; }

	public string MiddleName { get; init; }

	public string LastName { get; init; }

	#endregion

	#region Methods

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// All four values go into a single Add call in this order; null parts are passed through
		// unchanged.
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Company, FirstName, MiddleName, LastName);
	}

	#endregion
}
