using PostSharp.Patterns.Model;

namespace UniversalMigrator.Common.IxroNo.Wpf;

/// <summary>
/// UI-bindable counterpart of <see cref="FilterOptions"/>, with property change
/// notifications.
/// </summary>
[NotifyPropertyChanged]
public class FilterView
{
    /// <summary>Include entries; on by default.</summary>
    public bool Include { get; set; } = true;

    /// <summary>Exclude entries with the <b>Normal</b> attribute.</summary>
    public bool Exclude_Normal { get; set; }

    /// <summary>Exclude entries flagged as <b>Hidden</b>.</summary>
    public bool Exclude_Hidden { get; set; }

    /// <summary>Exclude entries flagged as <b>System</b>.</summary>
    public bool Exclude_System { get; set; }

    /// <summary>Exclude entries flagged as <b>System-generated</b>.</summary>
    public bool Exclude_SystemGenerated { get; set; }

    /// <summary>Exclude entries flagged as <b>Read-Only</b>.</summary>
    public bool Exclude_ReadOnly { get; set; }

    /// <summary>Exclude entries flagged as <b>Archive</b>.</summary>
    public bool Exclude_Archive { get; set; }

    /// <summary>Exclude entries flagged as <b>Temporary</b>.</summary>
    public bool Exclude_Temporary { get; set; }

    /// <summary>Exclude <b>Compressed</b> entries.</summary>
    public bool Exclude_Compressed { get; set; }

    /// <summary>Exclude <b>Encrypted</b> entries.</summary>
    public bool Exclude_Encrypted { get; set; }

    /// <summary>Exclude empty entries.</summary>
    public bool Exclude_Empty { get; set; }

    /// <summary>Exclude empty directory subtrees.</summary>
    public bool Exclude_EmptyTree { get; set; }

    /// <summary>Projects this view to a <see cref="FilterOptions"/> instance.</summary>
    public FilterOptions ToOptions() => new()
    {
        Include                  = Include,
        Exclude_Normal           = Exclude_Normal,
        Exclude_Hidden           = Exclude_Hidden,
        Exclude_System           = Exclude_System,
        Exclude_SystemGenerated  = Exclude_SystemGenerated,
        Exclude_ReadOnly         = Exclude_ReadOnly,
        Exclude_Archive          = Exclude_Archive,
        Exclude_Temporary        = Exclude_Temporary,
        Exclude_Compressed       = Exclude_Compressed,
        Exclude_Encrypted        = Exclude_Encrypted,
        Exclude_Empty            = Exclude_Empty,
        Exclude_EmptyTree        = Exclude_EmptyTree,
    };
}
