/*
 * Stores a file's name and extension separately and exposes them through IFileName under that
 * interface's own property names.
 */
namespace UniversalMigrator.Storage;

public class FileName : OwnedMember, IFileName
{
	public String Name { get; set; } = "";
	public String Extension { get; set; } = "";
	
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Blank parts are dropped before joining, so an empty Extension leaves only Name in the
		// display.
		var Combined = new[] { Name, Extension }.WhereIsNotBlank().JoinDot();
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Combined);
	}

	String IFileName.FileName { get => Name; set => Name = value; }
	String IFileName.FileNameExtension { get => Extension; set => Extension = value; }
}
