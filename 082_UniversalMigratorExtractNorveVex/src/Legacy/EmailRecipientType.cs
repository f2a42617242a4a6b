/*
 * Enumerates email recipient kinds as four members, with Unknown as the zero default.
 */
namespace UniversalMigrator.Extract.NorveVex.Legacy
{
    internal enum EmailRecipientType
    {
        Unknown,
        Unknown0,
        Unknown1,
        Unknown2
    }
}
