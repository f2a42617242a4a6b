// Stands in for PhpSerializerNET.PhpObjectDictionary (PhpSerializerNET, not served): the
// properties of a serialized PHP object by name, in their order.
namespace PhpSerializerNET;

public class PhpObjectDictionary : Dictionary<string, object?>
{
}
