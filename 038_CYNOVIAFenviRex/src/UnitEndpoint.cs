namespace CYNOVIA.FenviRex;

/// <summary>
/// Units are only read, keyed by long ids.
/// </summary>
public class UnitEndpoint : Endpoint<long, UnitJson>
{
	public override string Fragment => "rest/units";
}
