// Stands in for PhpSerializerNET.PhpDeserializationOptions (PhpSerializerNET, not served): whether
// property names match in case when an object is filled.
namespace PhpSerializerNET;

public class PhpDeserializationOptions
{
	public bool CaseSensitiveProperties { get; set; } = true;
}
