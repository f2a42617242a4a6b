namespace UniversalMigrator.Extract.JalmeVan.Legacy;

/// <summary>
/// Translates the legacy status integer into a <see cref="MatterStatus"/>.
/// Codes 0 to 3 map to Open / Closed / Rejected / Rejected; null or
/// unmapped ids fall through to Unknown.
/// </summary>
internal static class MatterStatuses
{
	/// <param name="Id">Legacy status id; null maps to Unknown.</param>
	public static MatterStatus Parse(long? Id)
		=> Id switch
		   {
			   0 => MatterStatus.Open,
			   1 => MatterStatus.Closed,
			   2 => MatterStatus.Rejected,
			   3 => MatterStatus.Rejected,
			   _ => MatterStatus.Unknown,
		   };
}
