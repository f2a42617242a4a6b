/*
 * Enumerates email body content kinds; Unknown is the zero default value.
 */
namespace UniversalMigrator.Extract.NorveVex.Legacy
{
    internal enum EmailContentType
    {
        Unknown,
        Html,
        Text
    }
}
