/*
 * Registers how each legacy record type is read, so agents can request records by type. GetSources
 * maps eight record classes to their own ListAsync loaders.
 */
using UniversalMigrator.Extract.ContactEase.Legacy;

using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.ContactEase
{
	class LegacyDatabase : LegacyDatabaseBase
	{
#region Methods
#pragma warning disable CA1506

		/// <summary>
		/// Each Add binds a record type to its ListAsync, and Agent.GetItemsAsync asks for records
		/// by that type.
		/// </summary>
		protected override LegacyDatabaseInvokers GetSources()
		{
			LegacyDatabaseInvokers Outs = new LegacyDatabaseInvokers();

			Outs.Add<Contact>(Contact.ListAsync);
			Outs.Add<ContactLink>(ContactLink.ListAsync);
			Outs.Add<CustomField>(CustomField.ListAsync);
			Outs.Add<MetaTable>(MetaTable.ListAsync);
			Outs.Add<MetaValue>(MetaValue.ListAsync);
			Outs.Add<Setting>(Setting.ListAsync);
			Outs.Add<TaskEntry_1>(TaskEntry_1.ListAsync);
			Outs.Add<TaskEntry_2>(TaskEntry_2.ListAsync);

			return Outs;
		}

#pragma warning restore CA1506
#endregion
	}
}
