/*
 * Message contract for file requests. The firm and relative path are must-understand headers,
 * while Offset and CanHandleUrls are optional headers, and there is no body member.
 */
using System.ServiceModel;

namespace UniversalMigrator.Connectivity.LeapDesktop;

[MessageContract]
public record FileRequest
{
    [MessageHeader(MustUnderstand = true)]
    public Guid FirmGuid { get; init; }

    [MessageHeader(MustUnderstand = true)]
    public string RelativePath { get; init; } = "";

    [MessageHeader]
    public long Offset { get; init; }

    [MessageHeader(MustUnderstand = false)]
    public bool CanHandleUrls { get; init; }
}
