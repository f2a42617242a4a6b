/*
 * Holds marriage details as plain strings plus an optional contact id and three name parts, all
 * init-only, so values are fixed once the record is built.
 */
#region using

using System.Text.Json;
using System.Text.Json.Serialization;
using Site.Mvc;
using Site.Mvc.Diagnostics;

#endregion

namespace UniversalMigrator.Connectivity.LollyLaw;

public record ContactJsonMetaDataMarriage : JsonRecord
{
	#region  Properties

	/// <summary>
	/// Kept as a string, so no date parsing or format check happens here.
	/// </summary>
	public string DateOfMarriage { get; init; }

	public string CityOfMarriage { get; init; }

	public string StateOfMarriage { get; init; }

	public string CountryOfMarriage { get; init; }

	/// <summary>
	/// Nullable, so an absent contact id stays null instead of becoming zero.
	/// </summary>
	public long? ContactId { get; init; }

	public string FirstName { get; init; }

	public string MiddleName { get; init; }

	public string LastName { get; init; }

	#endregion
}
