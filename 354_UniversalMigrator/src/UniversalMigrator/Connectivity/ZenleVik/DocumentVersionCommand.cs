/*
 * Document version command whose content is exactly the base command's content.
 */
using System.Dynamic;

namespace UniversalMigrator.Connectivity.ZenleVik;

public record DocumentVersionCommand : Command
{
	protected override ExpandoObject GetNextContent()
	{
		ExpandoObject output =
			base.GetNextContent();
		return output;
	}
}
