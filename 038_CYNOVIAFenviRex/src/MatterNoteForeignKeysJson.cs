/*
 * Foreign keys for a matter note, adding nothing to NoteForeignKeysJson.
 */
using System.Diagnostics;
using System.Text.Json.Serialization;

namespace CYNOVIA.FenviRex;

[DebuggerDisplay("{GetDebuggerDisplay(),nq}")]
public record MatterNoteForeignKeysJson : NoteForeignKeysJson
{
}
