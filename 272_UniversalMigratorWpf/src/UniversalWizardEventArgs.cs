/*
 * Routed event arguments handed to wizard handlers, exposing the cancellation source and copying
 * its token once in the constructor.
 */
using System.Threading;
using System.Windows;

namespace UniversalMigrator.Wpf;

public class UniversalWizardEventArgs
	: RoutedEventArgs
{
	public SafeCancellationTokenSource Controller { get; }

	public CancellationToken Token { get; }

	public UniversalWizardEventArgs(SafeCancellationTokenSource Controller)
	{
		this.Controller = Controller;
		this.Token = Controller.Token;
	}
}
