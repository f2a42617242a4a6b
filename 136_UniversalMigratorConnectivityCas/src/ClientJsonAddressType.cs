/*
 * Kinds of client address; Unknown, listed first, is the zero default.
 */
namespace UniversalMigrator.Connectivity.CasePeer;

public enum ClientJsonAddressType
{
    Unknown,
    Home,
    Work,
    Mailing,
    Other
}
