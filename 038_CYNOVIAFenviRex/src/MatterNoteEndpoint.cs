/*
 * Endpoint for matter notes: long keys at "rest/filenotes".
 */
namespace CYNOVIA.FenviRex;

public class MatterNoteEndpoint : Endpoint<MatterNoteRequest, long, MatterNoteJson>
{
	public override string Fragment => "rest/filenotes";
}
