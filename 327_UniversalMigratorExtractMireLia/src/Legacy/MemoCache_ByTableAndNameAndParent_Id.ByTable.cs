using UniversalMigrator.Extract.MireLia.Lookups;

namespace UniversalMigrator.Extract.MireLia.Legacy
{
	internal partial class MemoCache_ByTableAndNameAndParent_Id
	{
		/// <summary>
		/// The memos of each table and name that the agents read.
		/// </summary>
		public MemoTables ByTable => new(this);
	}

	internal sealed class MemoTables(MemoCache_ByTableAndNameAndParent_Id Cache)
	{
		/// <summary>
		/// The contents of e-mails: the memos of the e-mail table and name (the pair that the agents'
		/// MemoTableAndName_Email names), found by the communication's id.
		/// </summary>
		public MemoTable CommunicationContents => new(Cache, (a.an.rs(), a.an.rt()));
	}

	/// <summary>
	/// The memos of one table and name, found by the id of the row they belong to.
	/// </summary>
	internal sealed class MemoTable(MemoCache_ByTableAndNameAndParent_Id Cache, (string TableName, string Name) Table)
	{
		/// <summary>
		/// The first memo of the row whose id the key gives; none when the key is no id or no memo
		/// belongs to the row.
		/// </summary>
		public Task<Memo?> TryGetAsync(IndexableValue Key)
		{
			Memo? Output = null;
			if (long.TryParse(Key.Text, out var Parent_Id))
			{
				Output = Cache.ByIds[(Table.TableName, Table.Name, Parent_Id)].FirstOrDefault();
			}
			return Task.FromResult(Output);
		}
	}
}
