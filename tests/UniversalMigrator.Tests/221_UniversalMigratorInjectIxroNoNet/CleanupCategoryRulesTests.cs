using UniversalMigrator.Inject.IxroNo.NetDocuments.Wpf.Options.Cleanup.Categories;

namespace UniversalMigrator.Tests.Inject.IxroNo.NetDocuments.Wpf;

/// <summary>
/// The category cleanup rules of the IxroNo import into NetDocuments: the panel's rules freeze into
/// the settings that decide which folder categories a rule already covers.
/// </summary>
public sealed class CleanupCategoryRulesTests
{
	[Fact]
	public void Freeze_KeepsEnabledRules_AndMatchesTheirFindAsAFileSystemWildcard()
	{
		var Model = new MigrationWindowExtenderModel();
		Model.Cleanup_Categories_FindReplace.Add(new CleanupCategoryModel { Enabled = true, Find = "Corr*", Replace = "Correspondence" });
		Model.Cleanup_Categories_FindReplace.Add(new CleanupCategoryModel { Enabled = false, Find = "Bill?", Replace = "Billing" });
		Model.Cleanup_Categories_FindReplace.Add(new CleanupCategoryModel { Enabled = true, Find = "Pleading (v?)", Replace = "Pleadings" });

		var Settings = Model.Freeze();

		// The disabled rule is dropped; the path position is the model's preselected depth.
		Assert.Equal(["Correspondence", "Pleadings"], Settings.Cleanup_Categories_FindReplace.Select(x => x.Replace));
		Assert.Equal(2, Settings.Cleanup_Categories_PathPosition);
		Assert.True(Settings.Cleanup_Categories);

		var Correspondence = Settings.Cleanup_Categories_FindReplace[0].Find;
		Assert.Matches(Correspondence, "correspondence 2019");
		Assert.DoesNotMatch(Correspondence, "Old Correspondence");

		// Brackets and dots are themselves; "?" stands for exactly one character.
		var Pleading = Settings.Cleanup_Categories_FindReplace[1].Find;
		Assert.Matches(Pleading, "PLEADING (v2)");
		Assert.DoesNotMatch(Pleading, "Pleading (v12)");
		Assert.DoesNotMatch(Pleading, "Pleading v2");
	}
}
