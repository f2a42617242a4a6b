/*
 * Turns editable cleanup-category models into immutable settings. Each enabled find/replace row
 * becomes an entry whose Find text is converted to a file-system wildcard. The window model's
 * flags, row list and selected path-position depth are copied into one settings object.
 */
using System.Collections.Immutable;
using System.Linq;
using System.Collections.Generic;
using UniversalMigrator.Common.IxroNo.Wpf;
using UniversalMigrator.Inject.IxroNo.Wpf;
using System.Windows;
using UniversalMigrator.Inject.IxroNo.NetDocuments.Wpf.LoadProject;

namespace UniversalMigrator.Inject.IxroNo.NetDocuments.Wpf.Options.Cleanup.Categories
{
    public static class MigrationWindowExtenderModelExtensions
    {
        public static CleanupCategorySettings Freeze(this CleanupCategoryModel This)
            => new()
            {
                Find = Wildcard.FileSystem(This.Find),
                Replace = This.Replace
            };
        /// <summary>
        /// Disabled rows are dropped and the order of the rest is kept, so an empty or all-disabled
        /// input gives an empty list.
        /// </summary>
        public static ImmutableList<CleanupCategorySettings> Freeze(this IEnumerable<CleanupCategoryModel> This)
            => This.Where(x => x.Enabled).Select(x => Freeze(x)).ToImmutableList();
        public static MigrationWindowExtenderSettings Freeze(this MigrationWindowExtenderModel This)
        {
            // A null model is swapped for a default one, so callers get default settings instead
            // of an exception.
            if (This is null) This = new();

            return new MigrationWindowExtenderSettings
            {
                Cleanup_Categories = This.Cleanup_Categories,
                Cleanup_Categories_FindReplace = This.Cleanup_Categories_FindReplace.Freeze(),
                Cleanup_Categories_Invalid_Allow = This.Cleanup_Categories_Invalid_Allow,
                Cleanup_Categories_Missing_Allow = This.Cleanup_Categories_Missing_Allow,
                Cleanup_Categories_PathPosition = This.Cleanup_Categories_PathPositions_Selected.Depth
            };
        }
    }
}
