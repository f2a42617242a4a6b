/*
 * Declares an internal model class that carries PostSharp's NotifyPropertyChanged aspect and has
 * no properties.
 */
using PostSharp.Patterns.Contracts;
using PostSharp.Patterns.Model;
using Telerik.Windows.Controls;
using Framework.Windows.Wpf.Controls.Database.Properties;

namespace Framework.Windows.Wpf.Controls
{
	[NotifyPropertyChanged]
	class SqliteConnectionStringDesignerModel
	{
	}
}
