/*
 * Names blob file kinds; values are implicit, so Unknown is 0 and the default.
 */
namespace UniversalMigrator.Extract.Fentenia.Legacy;

enum BlobFileType
{
    Unknown,
    Image,
    Video,
    Sound,
    ByteStream,
    CompressedByteStream
}
