/*
 * Holds one set of include and exclude switches as init-only values. FilterOptionsExtensions turns
 * these switches into file options or folder options.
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

public record FilterOptions : DisplayRecord
{
    /// <summary>
    /// When false, both conversions in FilterOptionsExtensions set every exclusion to true,
    /// whatever the Exclude_ flags hold.
    /// </summary>
    public bool Include { get; init; }

    public bool Exclude_Normal { get; init; }

    public bool Exclude_Hidden { get; init; }

    public bool Exclude_System { get; init; }

    public bool Exclude_SystemGenerated { get; init; }

    public bool Exclude_ReadOnly { get; init; }

    public bool Exclude_Archive { get; init; }

    public bool Exclude_Temporary { get; init; }

    public bool Exclude_Compressed { get; init; }

    public bool Exclude_Encrypted { get; init; }

    public bool Exclude_Empty { get; init; }

    /// <summary>
    /// Only the folder conversion reads this flag; ToFileOptions ignores it.
    /// </summary>
    public bool Exclude_EmptyTree { get; init; }
}
