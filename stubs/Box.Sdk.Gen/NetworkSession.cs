// Stands in for Box.Sdk.Gen.NetworkSession (Box.Sdk.Gen, not served): the SDK's network settings.
// The stand-in has none of its own; every client sends through one shared HttpClient.
namespace Box.Sdk.Gen;

public class NetworkSession
{
}
