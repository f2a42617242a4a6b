/*
 * Declares no members of its own, so its shape is exactly that of NoteRequest.
 */
namespace CYNOVIA.FenviRex;

public class ContactNoteRequest : NoteRequest;
