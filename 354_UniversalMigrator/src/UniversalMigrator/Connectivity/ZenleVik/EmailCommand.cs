/*
 * Command that adds an "email" property, but only when Email is present.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.ZenleVik;

public record EmailCommand : Command
{
	public Optional<string> Email { get; init; }

	protected override System.Dynamic.ExpandoObject GetNextContent()
	{
		System.Dynamic.ExpandoObject output =
			base.GetNextContent();
		output.McAdd(Email);
		return output;
	}
}
