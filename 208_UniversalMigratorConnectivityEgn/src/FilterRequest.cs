/*
 * Base filter that emits no URI parameters; subclasses add their own name/value pairs.
 */
namespace UniversalMigrator.Connectivity.Egnyte;

public record FilterRequest
	: DisplayRecord
{
	public virtual IEnumerable<(string Name, string Value)> GetUriParameters()
	{
		yield break;
	}
}
