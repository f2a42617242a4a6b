using System.Collections.Immutable;
using System.Windows.Controls;

namespace UniversalMigrator;

/// <summary>
/// A control that a module adds to a window, with the place it goes and the search terms it answers
/// to (one token list per term; none by default).
/// </summary>
public record InterfaceExtenderInstance<TLocation>(TLocation Location, Control Instance, ImmutableList<ImmutableList<string>> Names) : DisplayRecord
{
	public InterfaceExtenderInstance(TLocation Location, Control Instance) : this(Location, Instance, ImmutableList<ImmutableList<string>>.Empty)
	{
	}
}
