namespace CYNOVIA.FenviRex;

/// <summary>
/// One entry of a reply's top-level "links" map, which tells where a linked record is fetched.
/// The tool keeps the entries but reads nothing from them.
/// </summary>
public record RelatedEntityJson : JsonRecord
{
}
