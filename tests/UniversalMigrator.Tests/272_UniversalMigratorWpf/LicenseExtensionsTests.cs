/*
 * Checks a compiled licence action's Matches: a string is tested against its pattern directly, an
 * object by its type's full name, and null never matches.
 */
using System.Text.RegularExpressions;
using UniversalMigrator.Licensing;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Tests.UniversalMigratorWpf;

/// <summary>
/// Which parts of the main window a licence action reaches.
/// </summary>
public class LicenseExtensionsTests
{
	/// <summary>
	/// Only the pattern matters to Matches; the action kind is fixed at Disable.
	/// </summary>
	private static CompiledLicenseCodeEngineAction Action(string Pattern) => new() { Pattern = new Regex(Pattern), Action = LicenseCodeItemAction.Disable };

	[Theory]
	[InlineData("^UniversalMigrator\\.Extract\\.", "UniversalMigrator.Extract.Clio.Wpf.InterfaceExtension", true)]
	[InlineData("^UniversalMigrator\\.Extract\\.", "UniversalMigrator.Inject.Clio.Wpf.InterfaceExtension", false)]
	public void Matches_AStringByItself(string Pattern, string Identifier, bool Expected)
	{
		Assert.Equal(Expected, Action(Pattern).Matches(Identifier));
	}

	[Fact]
	public void Matches_AnObjectByItsTypesFullName_AndNeverNull()
	{
		Assert.True(Action("^UniversalMigrator\\.Wpf\\.MigrationDataModel$").Matches(new MigrationDataModel()));
		// The pattern is tested against the object's full type name, which does not contain the
		// text searched for.
		Assert.False(Action("MigrationDataModel").Matches(new object()));
		Assert.False(Action(".*").Matches(null!));
	}
}
