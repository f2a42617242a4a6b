/*
 * Typed extender base and args: a subclass pairs a tab location with a factory for its control,
 * and SetMigrationHandler installs the handler the window queues work with.
 */
using System;
using System.Windows.Controls;
using Framework;
using UniversalMigrator.Common.IxroNo.Wpf;

namespace UniversalMigrator.Extract.IxroNo.Wpf;

public abstract class MigrationWindowExtender<T>
	: IMigrationWindowExtender
	where T : Control
{
	public MigrationWindowExtenderLocation Location { get; }
	public Func<MigrationWindowExtenderArgs, T> Constructor { get; }

	MigrationWindowExtenderLocation IMigrationWindowExtender.Location => Location;
	/// <summary>
	/// Returning the typed Constructor as a Func of Control compiles because Func is covariant in
	/// its result and T is constrained to Control.
	/// </summary>
	Func<MigrationWindowExtenderArgs, Control> IMigrationWindowExtender.Constructor => Constructor;

	protected MigrationWindowExtender(MigrationWindowExtenderLocation Type, Func<MigrationWindowExtenderArgs, T> Constructor)
	{
		Location = Type;
		this.Constructor = Constructor;
	}
}

public record MigrationWindowExtenderArgs
	: MigrationWindowExtenderArgsBase<MainWindowModel>
{
	public MigrationWindowExtenderArgs(ILogger Logger, MainWindowModel Model)
		: base(Logger, Model)
	{
	}

	public void SetMigrationHandler(MigrationHandlerBase Handler)
	{
		Model.MigrationHandler = Handler;
	}
}
