namespace UniversalMigrator.Extract.WelnoVo.Legacy;

internal static partial class DataReaderParserContextExtensions
{
	/// <summary>
	/// The layout of the 14-character date and time text that the reader checks for: four digits of
	/// year, then two each of month, day, hour, minute and second.
	/// </summary>
	private const string DateTimeFormat = "yyyyMMddHHmmss";
}
