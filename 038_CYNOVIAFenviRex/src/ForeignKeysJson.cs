/*
 * Empty JSON record used as the links type argument of JsonBase.
 */
#nullable enable

namespace CYNOVIA.FenviRex;

public record ForeignKeysJson
	: JsonRecord
{
}
