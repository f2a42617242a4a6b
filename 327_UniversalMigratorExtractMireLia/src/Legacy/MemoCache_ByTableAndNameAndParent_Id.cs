/*
 * Indexes cached memos by table name, memo name and parent id together, so one memo can be found
 * from those three values.
 */
namespace UniversalMigrator.Extract.MireLia.Legacy
{
    internal partial class MemoCache_ByTableAndNameAndParent_Id : AsyncLookup<(string TableName, string Name, long Parent_Id), Memo, Memo>.FromQuery<MemoCache>
    {
        protected override (string TableName, string Name, long Parent_Id) GetId(Memo Input) => (Input.TableName, Input.Name, Input.Parent_Id);
    }
}
