using System.Text.Json;
using System.Text.Json.Serialization;


namespace UniversalMigrator.Connectivity.LeanLaw;

/// <summary>
/// Represents an allocation of a user to a matter of legal work performed for a client by a law firm in LeanLaw.
/// </summary>
/// <seealso cref="JsonBase" />
public record MatterJsonUser : JsonBase
{
	/// <summary>
	/// Gets the primary, if not the only, text label for this instance.
	/// </summary>
	/// <value>The name.</value>
	public string Name { get; init; }

	/// <summary>
	/// Gets a value indicating whether the user originated or opened this matter.
	/// </summary>
	/// <value><see langword="true" /> if this instance is originating; otherwise, <see langword="false" />.</value>
	public bool Originating { get; init; }

	/// <summary>
	/// Gets a value indicating whether the user is a principal attorney or worker role on this matter.
	/// </summary>
	/// <value><see langword="true" /> if this instance is primary; otherwise, <see langword="false" />.</value>
	/// <remarks>This is unclear in the documentation.</remarks>
	public bool Primary { get; init; }

	/// <summary>
	/// Gets the user-specific billing arrangement, if any.
	/// </summary>
	/// <value>The rate.</value>
	/// <seealso cref="MatterJsonUserRate" />
	public MatterJsonUserRate Rate { get; init; }


	/// <summary>
	/// Gets a builder with which to visually audit this instance in the debugger.
	/// </summary>
	/// <param name="Builder">The builder.</param>
	/// <returns>A <see cref="DisplayBuilder"/>.</returns>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// The base builder is extended rather than replaced, so the entries from JsonBase come
		// before this record's own. Name goes into the Data section. Both flags are reached
		// through Status, so "originating" and "primary" sit in the status section, in that order.
		// Calling Status again after the first AddFlag keeps the second flag in that same section.
		return base.GetDebuggerDisplayBuilder(Builder).Data
			.Add(Name)
			.Status.AddFlag(Originating, "originating").Status
			.AddFlag(Primary, "primary");
	}
}
