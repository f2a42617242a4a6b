namespace UniversalMigrator.Extract.Abacus;

/// <summary>
/// The format of the date that leads an e-mail's file name: year, month and day, so names sort
/// by date.
/// </summary>
internal static class DateTimeOffsetFormats
{
	public const string Date_Sortable = "yyyy-MM-dd";
}

/// <summary>
/// The file extension of a stored e-mail message.
/// </summary>
internal static class EmailFileExtensions
{
	public const string Msg = ".msg";
}

/// <summary>
/// A new id for a record that has none.
/// </summary>
internal static class IdGen
{
	public static string Generate() => Frame.NewId();
}
