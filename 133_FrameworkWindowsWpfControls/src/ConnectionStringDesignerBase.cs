namespace Framework.Windows.Wpf.Controls;

using System.Windows;
using System.Windows.Controls;

/// <summary>
/// The base of the connection string designers: a control that holds the whole connection string.
/// Each designer overrides the metadata of <see cref="ConnectionStringProperty"/> with its own
/// callback, which parses the string into the designer's fields; so the metadata registered here is
/// a plain <see cref="PropertyMetadata"/>, which those overrides must match.
/// </summary>
public class ConnectionStringDesignerBase : Control
{
	public static readonly DependencyProperty ConnectionStringProperty = DependencyProperty.Register(nameof(ConnectionString), typeof(string), typeof(ConnectionStringDesignerBase), new PropertyMetadata(null));

	protected static string? GetConnectionString(DependencyObject d)
	{
		return (string?)d.GetValue(ConnectionStringProperty);
	}

	protected static void SetConnectionString(DependencyObject d, string? value)
	{
		d.SetValue(ConnectionStringProperty, value);
	}

	public string? ConnectionString
	{
		get => GetConnectionString(this);
		set => SetConnectionString(this, value);
	}
}
