/*
 * Requires implementers to expose two read-only long identifiers, LexiconId and ForItemId.
 */
namespace UniversalMigrator.Extract.Fentenia.Legacy;

interface IHasLexiconId
{
    long LexiconId { get; }
    long ForItemId { get; }
}
