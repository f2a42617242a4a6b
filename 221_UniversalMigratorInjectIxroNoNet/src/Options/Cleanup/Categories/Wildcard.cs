// Not in the repository: the wildcard helper that the category rules freeze their Find text with,
// written from its caller (MigrationWindowExtenderModelExtensions.Freeze: "Find is turned into a
// file-system wildcard pattern, so wildcard characters in the rule text act as wildcards").
using System.Text;
using System.Text.RegularExpressions;

namespace UniversalMigrator.Inject.IxroNo.NetDocuments.Wpf.Options.Cleanup.Categories;

public static class Wildcard
{
	/// <summary>
	/// The expression that matches a whole text the way a file-system wildcard does: "*" stands for
	/// any run of characters (also none), "?" for exactly one, everything else for itself; letter
	/// case is ignored, as file names on Windows ignore it. "Corr*" matches "correspondence" but not
	/// "Old Correspondence".
	/// </summary>
	public static Regex FileSystem(string? Pattern)
	{
		var Builder = new StringBuilder("^");
		foreach (var Character in Pattern ?? "")
		{
			Builder.Append(Character switch
			{
				'*' => ".*",
				'?' => ".",
				_ => Regex.Escape(Character.ToString()),
			});
		}
		Builder.Append('$');

		return new Regex(Builder.ToString(), RegexOptions.IgnoreCase | RegexOptions.CultureInvariant | RegexOptions.Singleline);
	}
}
