/*
 * Request for matter notes, adding nothing to NoteRequest.
 */
namespace CYNOVIA.FenviRex;

public class MatterNoteRequest : NoteRequest
{
}
