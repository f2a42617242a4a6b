namespace CYNOVIA.FenviRex;

/// <summary>
/// A unit, as listed under "units"; rates link to one.
/// </summary>
public record UnitJson : JsonBase<long>
{
}
