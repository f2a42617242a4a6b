namespace UniversalMigrator.Wpf;

public partial class MigrationDataModel
{
	/// <summary>
	/// The current local time, which the folder names of a model take when it is built.
	/// </summary>
	private static class Timestamp
	{
		public static DateTime Value => DateTime.Now;
	}
}
