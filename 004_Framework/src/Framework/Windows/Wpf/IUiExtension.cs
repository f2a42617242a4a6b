/*
 * Declares a contract that exposes one read-only object through Interface.
 */
using System.Collections.Immutable;
using System.Windows;
using System.Windows.Controls;

namespace Framework.Windows.Wpf
{
    public interface IUiExtension
    {
        object Interface { get; }
    }
}
