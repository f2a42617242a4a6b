/*
 * Request body carrying the install name for the tenant lookup; InstallName defaults to
 * a.bo.ady().
 */
namespace UniversalMigrator.Connectivity.RocketMatter;

record GetTenantRequestJson : global::System.DisplayRecord
{
	public string InstallName
	{
		get;
		init;
	} = a.bo.ady();

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(InstallName);
	}
}
