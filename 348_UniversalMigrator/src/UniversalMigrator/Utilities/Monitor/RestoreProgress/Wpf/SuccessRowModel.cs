/*
 * Holds a result URL for a display row and reports whether it is non-blank, with PostSharp's
 * NotifyPropertyChanged aspect raising change notifications.
 */
using PostSharp.Patterns.Model;

namespace UniversalMigrator.Utilities.Monitor.RestoreProgress.Wpf;

[NotifyPropertyChanged]
public class SuccessRowModel
	: RowModelBase
{

	#region Overrides of DisplayBuilderBase<SuccessRowModel>

	public override DisplayBuilder GetDebuggerDisplayBuilder(
		DisplayBuilder Builder)
	{
		// Extends the base debugger text with the row Id and appends the URL as a postfix.
		return
			base.GetDebuggerDisplayBuilder(Builder)
				.Id.Add(Id)
				.Postfix.Add(Result_View_Url)
			;
	}

	#endregion

	public required string Result_View_Url { get; init; }

	[SafeForDependencyAnalysis]
	public bool Result_View_Url_IsValid
		=> Result_View_Url.IsNotBlank();
}
