/*
 * Holds the view-side state for the PeltaVik extraction: one CSV data model per source file type,
 * flags that say whether each include step can run, and a conversion to MigrationEngineOptions.
 * The Enabled properties read each CSV model's Target_Path_Valid and column IsValuePresent values.
 * ToOptions passes those flags to NullIfFalse together with the base class's IInclude_ results.
 * Csv_PropertyChanged_TargetPath copies a non-blank Target_Path from a CsvDataModel sender into
 * Last_Csv_Path. ToOptions reads the state at the moment it is called, so it reflects only the CSV
 * settings made before that call.
 */
using System.Extensions;
using PostSharp.Patterns.Model;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PeltaVik.Agents;using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.PeltaVik.Wpf
{
	/// <summary>
	/// PostSharp weaves PropertyChanged notification into the properties of this class, so the user
	/// interface can bind to them.
	/// </summary>
	[NotifyPropertyChanged]
	public class MigrationEngineModel :
		ExtractorDataModel
	{
		protected override string AppName => "PeltaVik";

		#region CSV data models for user interface

		/// <summary>
		/// Each CSV model is created once with this instance and exposed through a get-only
		/// property, so bindings and ToOptions always work on the same object.
		/// </summary>
		public UserCsvDataModel
			UserCsv { get; } = new UserCsvDataModel ();

		public ClientMatterCsvDataModel
			ClientMatterCsv { get; } = new ClientMatterCsvDataModel ();

		public DocumentFileVersionCsvDataModel
			DocumentFileVersionCsv { get; } = new DocumentFileVersionCsvDataModel ();

		public DocumentFileAttributeCsvDataModel
			DocumentFileAttributeCsv { get; } = new DocumentFileAttributeCsvDataModel ();

		public DocumentCategoryCsvDataModel
			DocumentCategoryCsv { get; } = new DocumentCategoryCsvDataModel ();

		#endregion

		#region Csv_Path

		/// <summary>
		/// Holds the most recent non-blank target path reported by a CSV model; it is null until
		/// one arrives and keeps its old value when a blank path is reported.
		/// </summary>
		public string
			Last_Csv_Path
		{ get; set; }

		#endregion

		#region Csv.PropertyChanged

		void
			Csv_PropertyChanged_TargetPath
			(
				object
					sender,
				System.ComponentModel.PropertyChangedEventArgs
					e
			)
		{
			// Acts only when the sender is a CsvDataModel and the changed property is Target_Path;
			// any other sender or property name is ignored. The name is compared through nameof,
			// so renaming Target_Path keeps this check in step.
			if (sender is UniversalMigrator.Csv.Wpf.CsvDataModel cdm
			&& e.PropertyName.AsText ()
				.Equals
				(
					nameof
						(UniversalMigrator.Csv.Wpf.CsvDataModel
							.Target_Path
						)
				)
			)
			{
				var
					fullPath =
						cdm.Target_Path;

				// A blank path does not overwrite Last_Csv_Path, so clearing one CSV field keeps
				// the path chosen earlier.
				if (fullPath.IsNotBlank ())
				{
					Last_Csv_Path =
						fullPath;
				}
			}
		}

		#endregion

		#region This.PropertyChanged

		void
			This_PropertyChanged
			(
				object
					sender,
				System.ComponentModel.PropertyChangedEventArgs
					e
			)
		{
		}

		#endregion

		#region Enabled properties

		/// <summary>
		/// Users can be included only when the user CSV path is valid and its UserGuid column
		/// reports IsValuePresent.
		/// </summary>
		public bool
			Include_User_Enabled
			=> UserCsv
				.Target_Path_Valid
				&&
				UserCsv
					.UserGuid
					.IsValuePresent;

		public bool
			Include_DocumentFile_Enabled
			=> DocumentFileVersionCsv
				.Target_Path_Valid
				&&
				DocumentFileVersionCsv
					.Nev
					.IsValuePresent;

		/// <summary>
		/// Version notes need every condition of the document-file step plus the Comments column,
		/// so this flag is never true while Include_DocumentFile_Enabled is false.
		/// </summary>
		public bool
			Include_DocumentFileVersionNote_Enabled
			=> DocumentFileVersionCsv
				.Target_Path_Valid
				&&
				DocumentFileVersionCsv
					.Nev
					.IsValuePresent
				&&
				DocumentFileVersionCsv
					.Comments
					.IsValuePresent;

		public bool
			Include_DocumentCategory_Enabled
			=> DocumentCategoryCsv
				.Target_Path_Valid
				&&
				DocumentCategoryCsv
					.Id1
					.IsValuePresent;

		public bool
			Include_ClientMatters_Contacts_Enabled
			=> ClientMatterCsv
				.Target_Path_Valid
				&&
				ClientMatterCsv
					.ClientId
					.IsValuePresent;

		/// <summary>
		/// Matters need the contact conditions plus MatterId; for example, a valid path with
		/// ClientId present but MatterId absent enables contacts and disables matters.
		/// </summary>
		public bool
			Include_ClientMatters_Matters_Enabled
			=> ClientMatterCsv
				.Target_Path_Valid
				&&
				ClientMatterCsv
					.ClientId
					.IsValuePresent
				&&
				ClientMatterCsv
					.MatterId
					.IsValuePresent;

		#endregion

		/// <summary>
		/// Builds the engine options from the current state. Each include step is passed its
		/// Enabled flag through NullIfFalse, and Include_DocumentFileVersion shares the
		/// document-file flag. Every CSV configuration and full path is sent with Enabled set to
		/// true whatever those flags are, so the engine receives paths even for steps that are
		/// switched off. DocumentFileAttributeCsv has no include flag of its own.
		/// </summary>
		public MigrationEngineOptions
			ToOptions ()
			=>
				new MigrationEngineOptions
				{
					License_Engine =
						License_Engine,
					Include_OutputLog_CachePath =
						IInclude_OutputLog_CachePath (),
					Project_Create =
						IProject_Create (),
					Project_Database =
						IProject_Database (),
					Include_User =
						IInclude_User ()
							.NullIfFalse
							(
								Include_User_Enabled
							),
					Include_UserCsv_Config =
						new Include_Value<UserCsvConfiguration>
						{
							Enabled = true,
							Value =
								UserCsv
									.ToConfiguration (),
						},
					Include_UserCsv_FullPath =
						new Include_UserCsv_FullPath
						{
							Enabled = true,
							Value =
								UserCsv
									.Target_Path,
						},
					Include_DocumentFile =
						IInclude_DocumentFile ()
							.NullIfFalse
							(
								Include_DocumentFile_Enabled
							),
					Include_DocumentFileVersion =
						IInclude_DocumentFileVersion ()
							.NullIfFalse
							(
								Include_DocumentFile_Enabled
							),
					Include_DocumentFileVersionCsv_Config =
						new Include_Value<DocumentFileVersionCsvConfiguration>
						{
							Enabled = true,
							Value =
								DocumentFileVersionCsv
									.GetConfig (),
						},
					Include_DocumentFileVersionCsv_FullPath =
						new Include_DocumentFileVersionCsv_FullPath
						{
							Enabled = true,
							Value =
								DocumentFileVersionCsv
									.Target_Path,
						},
					Include_DocumentFileVersionNote =
						IInclude_DocumentFileVersionNote ()
							.NullIfFalse
							(
								Include_DocumentFileVersionNote_Enabled
							),
					Include_DocumentCategory =
						IInclude_DocumentCategory ()
							.NullIfFalse
							(
								Include_DocumentCategory_Enabled
							),
					Include_DocumentCategoryCsv_Config =
						new Include_Value<DocumentCategoryCsvConfiguration>
						{
							Enabled = true,
							Value =
								DocumentCategoryCsv
									.GetConfig (),
						},
					Include_DocumentCategoryCsv_FullPath =
						new Include_DocumentCategoryCsv_FullPath
						{
							Enabled = true,
							Value =
								DocumentCategoryCsv
									.Target_Path,
						},
					Include_Contact =
						IInclude_Contact ()
							.NullIfFalse
							(
								Include_ClientMatters_Contacts_Enabled
							),
					Include_Matter =
						IInclude_Matter ()
							.NullIfFalse
							(
								Include_ClientMatters_Matters_Enabled
							),
					Include_ClientMatterCsv_Config =
						new Include_Value<ClientMatterCsvConfiguration>
						{
							Enabled = true,
							Value =
								ClientMatterCsv
									.GetConfig (),
						},
					Include_ClientMatterCsv_FullPath =
						new Include_ClientMatterCsv_FullPath
						{
							Enabled = true,
							Value =
								ClientMatterCsv
									.Target_Path,
						},
					Include_DocumentFileAttributeCsv_Config =
						new Include_Value<DocumentFileAttributeCsvConfiguration>
						{
							Enabled = true,
							Value =
								DocumentFileAttributeCsv
									.GetConfig (),
						},
					Include_DocumentFileAttributeCsv_FullPath =
						new Include_DocumentFileAttributeCsv_FullPath
						{
							Enabled = true,
							Value =
								DocumentFileAttributeCsv
									.Target_Path,
						},
				};
	}
}
