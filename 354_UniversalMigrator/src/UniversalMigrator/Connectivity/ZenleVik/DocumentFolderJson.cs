/*
 * Record for a document folder in a matter, where Folder refers to another folder by long id. Its
 * debugger display adds Name.
 */
namespace UniversalMigrator.Connectivity.ZenleVik;

public record DocumentFolderJson : JsonBase<long>
{
	public IdReferenceJson<long,MatterJson> Case { get; init; }
	public IdReferenceJson<long,DocumentFolderJson> Folder { get; init; }
	public string Name { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		DisplayBuilder output =
			base.GetDebuggerDisplayBuilder(Builder);
		output.Data.Add(Name);
		return output;
	}
}
