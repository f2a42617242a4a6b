/*
 * Loads preference records from the legacy database and, once they are loaded, extracts the
 * document root, property table and attachment root settings from them.
 */
using System;
using System.Threading.Tasks;
using UniversalMigrator.Extract.TimeMatters.Extensions;
using UniversalMigrator.Extract.TimeMatters.Legacy.Entities;
namespace UniversalMigrator.Extract.TimeMatters.Legacy;

internal class PreferenceCache : LegacyDatabaseArray<LegacyDatabase, Preference>
{
	protected override async Task InitializeAsync()
	{
		// The base initialization runs before Values is read for the three settings.
		await base.InitializeAsync();
		DocumentRoot = Values.GetDocumentRoot();
		PropertyTable = Values.GetPropertyTable();
		AttachmentRoot = Values.GetAttachmentRoot();
	}
	/// <summary>
	/// Each setting stays an empty string until InitializeAsync has completed.
	/// </summary>
	public string DocumentRoot
	{
		get;
		private set;
	} = "";
	public string PropertyTable
	{
		get;
		private set;
	} = "";
	public string AttachmentRoot
	{
		get;
		private set;
	} = "";
}
