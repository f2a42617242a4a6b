/*
 * A person record whose display data is one two-element array of first and last name; a null
 * Properties yields two nulls.
 */
namespace UniversalMigrator.Connectivity.HubSpot;

public record PersonJson : CustomObjectJson
{
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(new[]
		{
			Properties?.TryGetValue(CustomProperties.Person_FirstName),
			Properties?.TryGetValue(CustomProperties.Person_LastName),
		});
}
