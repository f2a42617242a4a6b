/*
 * Describes a location, a list of names and a factory producing a Control.
 */
using System;
using System.Collections.Immutable;

namespace System.Windows.Controls
{
    public interface IInterfaceExtender<TLocation>
    {
        TLocation Location { get; }
        ImmutableArray<String> Names { get; }
        Func<Control> Constructor { get; }
    }
}
