/// <summary>
/// The packet files take this class in with using static; so far they take nothing from it.
/// </summary>
internal static class PrivateHelpers_PartitionsV1
{
}
