namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
	/// <summary>
	/// Code of a value that is not allowed.
	/// </summary>
	public static string SQL_InvalidValue => nameof(SQL_InvalidValue);

	/// <summary>
	/// Code of a value that must be given but is missing.
	/// </summary>
	public static string SQL_MissingValue => nameof(SQL_MissingValue);

	/// <summary>
	/// Start of the code of a missing reference; the table name follows after "_".
	/// </summary>
	public static string SQL_ReferenceExceptions => nameof(SQL_ReferenceExceptions);

	/// <summary>
	/// Code of an email that matches no single user.
	/// </summary>
	public static string CannotResolveEmailToUser => nameof(CannotResolveEmailToUser);
}
