/*
 * Holds one numeric value, whose changes PostSharp's attribute announces as property-change
 * notifications.
 */
using UniversalMigrator.Utilities.LinkValidation.Wpf;
using PostSharp.Patterns.Model;
using System.Windows.Controls;
using PostSharp.Patterns.Contracts;

namespace UniversalMigrator.Utilities.LinkValidation.Wpf
{
	[NotifyPropertyChanged]
	internal sealed class LinkSegmentModel : DisplayClass
	{
		/// <summary>
		/// Starts at 0.0, the default for double.
		/// </summary>
		public double Value { get; set; } = default;
	}
}
