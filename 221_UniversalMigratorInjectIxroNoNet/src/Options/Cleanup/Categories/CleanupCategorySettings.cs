/*
 * Immutable settings record pairing a Find regular expression with a Replace string; the
 * constructor defaults them to RegularExpressions.None and an empty string, and init setters can
 * override each.
 */
using System.Text.RegularExpressions;

namespace UniversalMigrator.Inject.IxroNo.NetDocuments.Wpf.Options.Cleanup.Categories;

public record CleanupCategorySettings : DisplayRecord
{
    private readonly Regex find;
    private readonly string replace;

    public CleanupCategorySettings() {
        find = RegularExpressions.None;
        replace = "";
    }
    public Regex Find {
        get => find;
        init => find = value;
    }

    public string Replace {
        get => replace;
        init => replace = value;
    }
}
