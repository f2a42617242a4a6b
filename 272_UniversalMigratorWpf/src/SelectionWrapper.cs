using PostSharp.Patterns.Model;

namespace Telerik.Windows.Controls;

/// <summary>
/// A value offered in a list with a tick box (the project's own, in the Telerik namespace the views
/// import): its caption, the value, and whether it is ticked.
/// </summary>
[NotifyPropertyChanged]
public class SelectionWrapper<T> : DisplayClass
{
	public string Header { get; set; }

	public T Value { get; set; }

	public bool IsSelected { get; set; }
}
