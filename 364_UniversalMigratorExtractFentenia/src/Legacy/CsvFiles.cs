using CsvHelper.Configuration;

namespace UniversalMigrator.Extract.FenteniaCloud.Legacy
{
    internal interface IIsSeparator
    {
        bool IsSeparator { get; }
    }
    internal static class CsvAttributes
    {
        /// <summary>
        /// Placeholder token for the field separator, not a literal separator character, so fields
        /// are split on this whole string.
        /// </summary>
        public const string Delimiter = "{CSV_SEPARATOR}";
    }

    internal enum TaskEntryPriority
    {
        /// <summary>
        /// Unknown is the default value, so an unset priority reads as Unknown rather than Low.
        /// </summary>
        Unknown,
        Low,
        Normal,
        High
    }

    internal enum DocumentItemType
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown,

        /// <summary>
        /// Folder
        /// </summary>
        Folder,

        File,

        // Kinds that the document agent names beside File: a link and a checked-in or
        // checked-out file.
        Link,
        CheckInFile,
        CheckOutFile,
    }
}
