namespace UniversalMigrator.Extract.Pelvato;

/// <summary>
/// The case statement, as the invoice statement documents name it: the type whose name their file
/// ids take.
/// </summary>
internal interface ICaseStatementJson
{
}
