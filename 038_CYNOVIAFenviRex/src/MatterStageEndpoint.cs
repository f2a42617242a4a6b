/*
 * Endpoint for matter stages: string keys at "rest/steps".
 */
namespace CYNOVIA.FenviRex;

public class MatterStageEndpoint : Endpoint<MatterStageRequest, string, MatterStageJson>
{
	public override string Fragment => "rest/steps";
}
