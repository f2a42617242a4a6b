/*
 * Carries an arbitrary query parameter name and value and emits them as a single URI parameter
 * pair.
 */
namespace UniversalMigrator.Connectivity.Egnyte;

public record CustomFilterRequest
	: FilterRequest
{
	public string Name {
		get;
		init;
	}

	public string Value {
		get;
		init;
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base
		.GetDebuggerDisplayBuilder(Builder)
		.Data
		.AddNameValue(Name, Value);
	}

	public override IEnumerable<(string Name, string Value)> GetUriParameters()
	{
		// A blank name emits nothing, so an unset custom filter adds no parameter.
		if (Name.IsNotBlank()) {
			yield return
				(Name, Value.Coalesce(Array.Empty<string> ()));
		}
	}
}
