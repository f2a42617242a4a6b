/*
 * Mutable view model behind the cleanup options group, holding two checkbox flags. The Freeze
 * extension copies these flags into an immutable settings record.
 */
using System.Windows;
using System.Collections.Immutable;

using PostSharp.Patterns.Model;

using Telerik.Windows.Controls;

using UniversalMigrator.Common.IxroNo.Wpf;
using UniversalMigrator.Inject.IxroNo.Wpf;

using UniversalMigrator.Inject.IxroNo.NetDocuments.Wpf;
namespace UniversalMigrator.Inject.IxroNo.NetDocuments.Wpf.Options.Cleanup.FileExtensions
{
	using Settings =
		UniversalMigrator.Inject.IxroNo.NetDocuments.Wpf.
		Options.Cleanup.FileExtensions.
		MigrationWindowExtenderSettings;


	/// <summary>
	/// The PostSharp aspect raises PropertyChanged when either flag is set, so bound controls stay
	/// in sync.
	/// </summary>
	[NotifyPropertyChanged]
	public
	class
	MigrationWindowExtenderModel
	{
		// These properties are strictly for UI
		public
		bool
		CleanUp_Extensions_Deduplicate
		{
			// Both flags start true on a new model; frozen settings show false only when Freeze
			// gets a null model.
			get;
			set;
		} = true
		;

		public
		bool
		CleanUp_Extensions_Discover
		{
			get;
			set;
		} = true
		;
	}

}
