/*
 * Tells a file from a folder; an unset value, zero, reads as Unknown.
 */
namespace UniversalMigrator.Connectivity.Lawcus;

public enum DocumentContentType {
    Unknown = default,
    File = 1,
    Folder = 2
}
