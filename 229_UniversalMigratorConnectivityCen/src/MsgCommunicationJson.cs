/*
 * A communication record that adds only a download URL to its base.
 */
namespace UniversalMigrator.Connectivity.CenterBase;


public record MsgCommunicationJson : CommunicationJson {
    public string? DownloadUrl {
        get;
        init;
    }
}
