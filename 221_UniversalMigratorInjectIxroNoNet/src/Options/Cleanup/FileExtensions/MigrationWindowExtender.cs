/*
 * Supplies the generic extender base with everything needed to place the cleanup file-extension
 * options group. The parameterless constructor passes the base the static ExtenderLocation and the
 * ExtenderConstructor factory, which builds one designer per set of args.
 */
using UniversalMigrator;
using UniversalMigrator.Inject.IxroNo.Wpf;

using UniversalMigrator.Inject.IxroNo.NetDocuments.Wpf.Options.Cleanup.FileExtensions;
using UniversalMigrator.Inject.IxroNo.NetDocuments.Wpf;

namespace UniversalMigrator.Inject.IxroNo.NetDocuments.Wpf.Options.Cleanup.FileExtensions
{
	using UniversalMigrator.Common.IxroNo.Wpf;
	using UniversalMigrator.Inject.IxroNo.Wpf;

	public
	class
	MigrationWindowExtender
	:
		MigrationWindowExtender
		<
			MigrationWindowExtenderInterfaceDesigner
		>
	{

		public
		static
		readonly
		MigrationWindowExtenderLocation
		ExtenderLocation
		;

		/// <summary>
		/// Passed to the base as a method group, so the base decides when and how often a designer
		/// is built.
		/// </summary>
		public
		static
		MigrationWindowExtenderInterfaceDesigner
		ExtenderConstructor(
			MigrationWindowExtenderArgs
			args
		)
		{
			return
				new
				MigrationWindowExtenderInterfaceDesigner
				(
					args
				)
				;
		}



		public
		MigrationWindowExtender
		(
		)
		:
			base
			(
				ExtenderLocation,
				ExtenderConstructor
			)
		{	
		}

	}
}
