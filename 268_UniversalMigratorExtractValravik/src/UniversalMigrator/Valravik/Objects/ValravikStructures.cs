namespace UniversalMigrator.Valravik.Objects;

/// <summary>
/// Names of the matter's two text-line custom fields: the alternate case numbers, under which
/// MatterAgent writes their values (the definitions' ids are built from these names).
/// </summary>
internal static class ValravikStructures
{
	public const string TextLine_1 = "Alternate Case Number 1";

	public const string TextLine_2 = "Alternate Case Number 2";
}
