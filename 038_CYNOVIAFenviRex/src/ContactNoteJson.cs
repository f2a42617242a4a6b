/*
 * Contact note records that reuse the generic note shape with long keys and note foreign keys.
 */
namespace CYNOVIA.FenviRex;

public record ContactNoteJson : NoteJson<long, ContactNoteForeignKeysJson>
{
    /// <summary>
    /// Adds nothing: the display is exactly what the base builder produces.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder);
    }
}

public record ContactNoteForeignKeysJson : NoteForeignKeysJson;
