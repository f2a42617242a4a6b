/*
 * Extension methods that test a compiled license action's pattern against an object and apply the
 * action's Disable, Enable or Remove effect to a WPF control.
 */
using System.Windows;
using System.Windows.Controls;
using UniversalMigrator.Licensing;

namespace UniversalMigrator.Wpf;

/// <summary>
/// Represents a <see cref="LicenseExtensions" />.
/// </summary>
public static class LicenseExtensions
{
    public static bool Matches(this CompiledLicenseCodeEngineAction This, object C)
    {
        var R = false;

        string? Identifier = null;

        {
            // A string is matched as given; any other non-null object is matched by its type's
            // full name.
            if (C is string String)
                Identifier = String;
            else if (C is not null)
                Identifier = C.GetType().FullName.Coalesce();
        }

        // Null input leaves Identifier null, so the method returns false.
        if (Identifier is not null)
            R = This.Pattern.IsMatch(Identifier);

        return R;
    }

    /// <summary>
    /// Applies <paramref name="This" /> to the specified <see cref="MainWindowExtenderInstance" />.
    /// </summary>
    public static void ApplyTo(this CompiledLicenseCodeEngineAction This, MainWindowExtenderInstance C)
    {
        This.ApplyTo(C.Instance);
    }

    /// <summary>
    /// Applies <paramref name="This" /> to the specified control.
    /// </summary>
    public static void ApplyTo(this CompiledLicenseCodeEngineAction This, Control C)
    {
        // Defaults are enabled and visible, so Enable and unlisted actions restore that state.
        // Disable keeps the control visible, and Remove collapses it but leaves it enabled.
        var IsEnabled = true;
        var IsVisibility = Visibility.Visible;

        if (This.Action == LicenseCodeItemAction.Disable)
            IsEnabled = false;
        else if (This.Action == LicenseCodeItemAction.Enable)
            IsEnabled = true;
        else if (This.Action == LicenseCodeItemAction.Remove)
            IsVisibility = Visibility.Collapsed;

        C.IsEnabled = IsEnabled;
        C.Visibility = IsVisibility;
    }
}
