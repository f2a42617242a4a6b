/*
 * Holds the category cleanup options as an immutable record: a switch, a path position, flags for
 * allowing missing or invalid categories, and find-and-replace rules. Init-only properties mean
 * changes need a with-expression that makes a new copy. In a default instance every flag is false,
 * the position is 0 and the rule list is empty.
 */
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using UniversalMigrator.Common.Extensions;
using UniversalMigrator.Common.IxroNo.Extensions;
using UniversalMigrator.Common.IxroNo.Win;
using UniversalMigrator.Common.IxroNo.Wpf;
using UniversalMigrator.Data;
using UniversalMigrator.Data.Components;
using UniversalMigrator.Data.Models;
using UniversalMigrator.Engine;
using UniversalMigrator.Inject.IxroNo.Connectivity;
using UniversalMigrator.Inject.IxroNo.Data.Models;
using UniversalMigrator.Inject.IxroNo.Wpf;
using UniversalMigrator.Inject.IxroNo.Wpf.Options.Cleanup;
using UniversalMigrator.Inject.IxroNo.Wpf.Options.Cleanup.Categories;
using UniversalMigrator.Inject.IxroNo.Wpf.Options.Cleanup.Extensions;
using UniversalMigrator.Inject.IxroNo.Wpf.Options.Cleanup.FileExtensions;
using UniversalMigrator.Inject.IxroNo.Wpf.Options.Cleanup.FileInvalid;
using UniversalMigrator.Inject.IxroNo.Wpf.Options.Cleanup.Report;
using UniversalMigrator.Inject.IxroNo.Wpf.Options.PostMigration;
using UniversalMigrator.Inject.NetDocuments.Wpf;
using UniversalMigrator.Streams;
using UniversalMigrator.Windows;
using UniversalMigrator.Wpf;
using PostSharp.Patterns.Common;
using PostSharp.Patterns.Model;

namespace UniversalMigrator.Inject.IxroNo.NetDocuments.Wpf.Options.Cleanup.Categories
{
    public record MigrationWindowExtenderSettings : DisplayRecord
    {
        public bool Cleanup_Categories { get; init; }
        
        /// <summary>
        /// Defaults to 0 when not initialized. The record itself sets no range on this value.
        /// </summary>
        public long Cleanup_Categories_PathPosition { get; init; }
        
        public bool Cleanup_Categories_Missing_Allow { get; init; }
        
        public bool Cleanup_Categories_Invalid_Allow { get; init; }

        /// <summary>
        /// Starts as the empty list, never null. The compiler-generated record equality compares
        /// this list by reference, because ImmutableList does not override Equals. Two settings
        /// with the same rules in different list instances are therefore unequal.
        /// </summary>
        public ImmutableList<CleanupCategorySettings> Cleanup_Categories_FindReplace { get; init; } = ImmutableList<CleanupCategorySettings>.Empty;
    }
}
