using System.ServiceModel;

namespace UniversalMigrator.Connectivity.LeapDesktop;

/// <summary>
/// WCF streamed messages allow only one body member, which must be the stream. All other values
/// therefore travel as SOAP headers.
/// </summary>
[MessageContract]
public record RemoteFileInfo
{
    [MessageHeader(MustUnderstand = true)]
    public Guid FirmId { get; init; }

    [MessageHeader(MustUnderstand = true)]
    public long Length { get; init; }

    [MessageHeader(MustUnderstand = true)]
    public string? FileName { get; init; }

    [MessageBodyMember]
    public Stream? FileStream { get; init; }

    /// <summary>
    /// Optional header, so a peer that does not know it can ignore it instead of faulting the
    /// message.
    /// </summary>
    [MessageHeader(MustUnderstand = false)]
    public string? Url { get; init; }
}

/// <summary>
/// Normalises the payload of a RemoteFileInfo into a Stream.
/// </summary>
public static class RemoteFileStreamExtensions
{
    /// <summary>
    /// Tries to extract the component of the Input that is representative of the stream directly,
    /// as opposed to Input actually representing a stream.
    /// </summary>
    public static Stream? GetStream(this RemoteFileInfo? This) => (object?)This?.FileStream switch {
        byte[] x => new MemoryStream(x),
        Stream x => x,
        _ => null
    };
}
