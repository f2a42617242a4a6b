/*
 * Declares the text fields for a matter, its stage and its practice area, added on top of those
 * inherited from ContactFieldSet. Each of the three groups has the same six parts: Id, Row,
 * Status, ReferenceCode, Subject and Description.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Folder
{
    /// <summary>
    /// Every object initializer must set all eighteen required strings declared here, plus whatever
    /// the base record requires.
    /// </summary>
    public record MatterFieldSet : ContactFieldSet
    {
        public required string Matter_Id { get; init => field = value; }
        public required string Matter_Row { get; init => field = value; }
        public required string Matter_Status { get; init => field = value; }
        public required string Matter_ReferenceCode { get; init => field = value; }
        public required string Matter_Subject { get; init => field = value; }
        public required string Matter_Description { get; init => field = value; }
        /// <summary>
        /// The MatterStage and PracticeArea groups repeat the six-part pattern of the matter
        /// fields, the same layout DocumentFieldSet uses for its category.
        /// </summary>
        public required string MatterStage_Id { get; init => field = value; }
        public required string MatterStage_Row { get; init => field = value; }
        public required string MatterStage_Status { get; init => field = value; }
        public required string MatterStage_ReferenceCode { get; init => field = value; }
        public required string MatterStage_Subject { get; init => field = value; }
        public required string MatterStage_Description { get; init => field = value; }
        public required string PracticeArea_Id { get; init => field = value; }
        public required string PracticeArea_Row { get; init => field = value; }
        public required string PracticeArea_Status { get; init => field = value; }
        public required string PracticeArea_ReferenceCode { get; init => field = value; }
        public required string PracticeArea_Subject { get; init => field = value; }
        public required string PracticeArea_Description { get; init => field = value; }
    }
}
