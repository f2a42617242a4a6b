/*
 * Endpoint for practice areas: long keys at "rest/actiontypes".
 */
namespace CYNOVIA.FenviRex;

public class PracticeAreaEndpoint : Endpoint<PracticeAreaRequest, long, PracticeAreaJson>
{
	public override string Fragment => "rest/actiontypes";
}
