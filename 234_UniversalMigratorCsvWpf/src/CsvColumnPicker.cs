/*
 * A lookless WPF control that holds its state in dependency properties for styling and binding: a
 * label style, a column model, a CSV model and a required flag. No template or callbacks appear
 * here, so a style or template must supply the visuals and use these values.
 */
using System.Windows;
using System.Windows.Controls;

using Framework.Windows.Wpf.Controls;

namespace UniversalMigrator.Csv.Wpf;

/// <summary>
/// Declares for style-aware tooling that the LabelStyle property takes a style aimed at InfoIcon
/// elements.
/// </summary>
[StyleTypedProperty(Property = "LabelStyle", StyleTargetType = typeof(InfoIcon))]
public class CsvColumnPicker
	:
	Control
{
	public static readonly DependencyProperty LabelStyleProperty = DependencyProperty.Register(nameof(LabelStyle), typeof(Style), typeof(CsvColumnPicker));
	public Style? LabelStyle { get => GetValue(LabelStyleProperty) as Style; set => SetValue(LabelStyleProperty, value); }
	
	public static readonly DependencyProperty ColumnProperty = DependencyProperty.Register(nameof(Column), typeof(ColumnDataModel), typeof(CsvColumnPicker));
	public ColumnDataModel? Column { get => GetValue(ColumnProperty) as ColumnDataModel; set => SetValue(ColumnProperty, value); }
	
	public static readonly DependencyProperty CsvProperty = DependencyProperty.Register(nameof(Csv), typeof(CsvDataModel), typeof(CsvColumnPicker));
	public CsvDataModel? Csv { get => GetValue(CsvProperty) as CsvDataModel; set => SetValue(CsvProperty, value); }
	
	public static readonly DependencyProperty IsRequiredProperty = DependencyProperty.Register(nameof(IsRequired), typeof(bool), typeof(CsvColumnPicker), new PropertyMetadata(defaultValue: false));
	/// <summary>
	/// The stored value is read through a bool? cast, so anything that is not a bool reads as
	/// false, matching the registered default.
	/// </summary>
	public bool IsRequired { get => ( GetValue(IsRequiredProperty) as bool? ).GetValueOrDefault(); set => SetValue(IsRequiredProperty, value); }
}
