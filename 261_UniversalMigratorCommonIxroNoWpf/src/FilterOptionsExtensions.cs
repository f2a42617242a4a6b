/*
 * Converts a FilterOptions record into the options type used for files and the one used for
 * folders. Both methods copy Include and fold its negation into each exclusion flag, so a filter
 * with Include off excludes everything. The two conversions differ only in that the folder version
 * also carries Exclude_EmptyTree.
 */
using System.Contracts;
using Framework.Windows.Wpf;
using PostSharp.Patterns.Contracts;
using PostSharp.Patterns.Model;
using System.MimeTypes;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Windows;
using System.Xaml;
using UniversalMigrator.Common.IxroNo;
using UniversalMigrator.Common.IxroNo.Wpf;
using UniversalMigrator.Wpf;
#nullable enable
namespace UniversalMigrator.Common.IxroNo.Wpf;

public static class FilterOptionsExtensions
{
    public static DocumentFileOptions ToFileOptions(this FilterOptions This)
    {
        // Read once so that each flag below combines its own value with the same switch. For
        // example, Include false with Exclude_Hidden false gives Exclude_Hidden true, while
        // Include true leaves every flag as the record holds it.
        bool include = This.Include;
        return new DocumentFileOptions {
            Include = include,
            Exclude_Normal = This.Exclude_Normal || !include,
            Exclude_Hidden = This.Exclude_Hidden || !include,
            Exclude_System = This.Exclude_System || !include,
            Exclude_SystemGenerated = This.Exclude_SystemGenerated || !include,
            Exclude_ReadOnly = This.Exclude_ReadOnly || !include,
            Exclude_Archive = This.Exclude_Archive || !include,
            Exclude_Temporary = This.Exclude_Temporary || !include,
            Exclude_Compressed = This.Exclude_Compressed || !include,
            Exclude_Encrypted = This.Exclude_Encrypted || !include,
            Exclude_Empty = This.Exclude_Empty || !include
        };
    }

    public static DocumentFolderOptions ToFolderOptions(this FilterOptions This)
    {
        // Same rule as for files, plus Exclude_EmptyTree, which the file conversion leaves out.
        bool include = This.Include;
        return new DocumentFolderOptions {
            Include = include,
            Exclude_Normal = This.Exclude_Normal || !include,
            Exclude_Hidden = This.Exclude_Hidden || !include,
            Exclude_System = This.Exclude_System || !include,
            Exclude_SystemGenerated = This.Exclude_SystemGenerated || !include,
            Exclude_ReadOnly = This.Exclude_ReadOnly || !include,
            Exclude_Archive = This.Exclude_Archive || !include,
            Exclude_Temporary = This.Exclude_Temporary || !include,
            Exclude_Compressed = This.Exclude_Compressed || !include,
            Exclude_Encrypted = This.Exclude_Encrypted || !include,
            Exclude_Empty = This.Exclude_Empty || !include,
            Exclude_EmptyTree = This.Exclude_EmptyTree || !include
        };
    }
}
