/*
 * Record carrying a UniversalWizard2 sender, its cancellation controller and a token; each member
 * must be set at initialization.
 */
using System.Threading;

namespace UniversalMigrator.Wpf;

public record UniversalWizard2EventArgs
	: DisplayRecord
{
	public required UniversalWizard2 Sender { get; init; }
	
	public required SafeCancellationTokenSource Controller { get; init; }
	
	public required CancellationToken Token { get; init; }
}
