/*
 * Describes main-window extensions: each extender holds a location, a set of names and a factory
 * that builds a Control from a context carrying the window host. The generic subclass accepts a
 * factory for a specific Control type and wraps it into the Control-returning delegate the base
 * stores. An instance record pairs a created control with its location and nested name lists.
 */
using System.Collections.Immutable;
using System.Windows;
using System.Windows.Controls;
using Framework.Windows.Wpf;

namespace UniversalMigrator.Wpf;

public abstract class MainWindowExtender( MainWindowExtenderLocation Type, ImmutableArray<string> Names, CreateMainWindowExtender<Control> Constructor ) : DisplayClass
{
	public MainWindowExtenderLocation Location { get; } = Type;

	public ImmutableArray<string> Names { get; } = Names;

	public CreateMainWindowExtender<Control> Constructor { get; } = Constructor;
}

public abstract class MainWindowExtender<T>( MainWindowExtenderLocation Type, ImmutableArray<string> Names,
                                             Func<MainWindowExtenderContext, T> Constructor ) :
	MainWindowExtender( Type, Names, x => Constructor( x ) )
	where T : Control
{
	/// <summary>
	/// The explicit Func cast makes this(...) bind to the primary constructor; an untyped lambda
	/// would fit both constructors and be ambiguous.
	/// </summary>
	protected MainWindowExtender( MainWindowExtenderLocation Type, ImmutableArray<string> Names,
	                              CreateMainWindowExtender<T> Constructor ) : this( Type, Names,
	                                                                                (Func<MainWindowExtenderContext, T>)( x => Constructor( x ) ) )
	{
	}
}

public record MainWindowExtenderContext : DisplayRecord
{
	/// <summary>
	/// Required, so no context can be initialized without a host.
	/// </summary>
	required public IMainWindowHost Host { get; init; }
}

public record MainWindowExtenderInstance( MainWindowExtenderLocation Location,
                                          ImmutableList<ImmutableList<string>> Names, Control Instance )
	: InterfaceExtenderInstance<MainWindowExtenderLocation>( Location, Instance, Names );
