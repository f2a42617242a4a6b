/*
 * Holds four user column settings, hands them to the base CSV model as a sequence, and turns them
 * into a user CSV configuration of header references.
 */
using Telerik.Windows.Controls;
using PostSharp.Patterns.Model;
using UniversalMigrator.Csv.Wpf;
using System.Collections.Generic;
using UniversalMigrator.Extract.PeltaVik.Agents;

namespace UniversalMigrator.Extract.PeltaVik.Wpf;

/// <summary>Data model for the user CSV column settings.</summary>
[NotifyPropertyChanged]
public class UserCsvDataModel : CsvDataModel
{
	/// <summary>
	/// The GUID column uses the code-column model, while the other three use the plain column
	/// model.
	/// </summary>
	public CodeColumnDataModel UserGuid { get; }
	public ColumnDataModel DisplayName { get; }
	public ColumnDataModel Email { get; }
	public ColumnDataModel Disabled { get; }

	/// <summary>
	/// Yields the columns lazily in a fixed order: GUID, display name, email, disabled.
	/// </summary>
	protected override IEnumerable<ColumnDataModel> GetColumns()
	{
		yield return UserGuid;
		yield return DisplayName;
		yield return Email;
		yield return Disabled;
	}

	/// <summary>Creates a <see cref="UserCsvConfiguration"/> from the current data model state.</summary>
	public UserCsvConfiguration ToConfiguration()
	{
		// Each column becomes a header reference in its matching field, and every call builds a
		// new configuration.
		return new UserCsvConfiguration {
			UserGuidColumn = UserGuid.ToHeaderReference(),
			DisplayNameColumn = DisplayName.ToHeaderReference(),
			EmailColumn = Email.ToHeaderReference(),
			DisabledColumn = Disabled.ToHeaderReference()
		};
	}
}
