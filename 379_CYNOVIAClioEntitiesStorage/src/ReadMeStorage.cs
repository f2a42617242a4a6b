/*
 * Keyed storage row holding a subject and a message; its debugger text adds only the subject, not
 * the message.
 */
using CYNOVIA.Clio.Entities.Json;
namespace CYNOVIA.Clio.Entities.Storage;
public class ReadMeStorage : StorageBase<long>
{
    public string? Subject { get; set; }
    public string? Message { get; set; }
    public override DisplayBuilder GetDebuggerDisplayBuilder ( DisplayBuilder Builder ) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);
}
