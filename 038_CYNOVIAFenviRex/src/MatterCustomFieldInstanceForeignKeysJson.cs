/*
 * Foreign keys of a field instance; the three numeric keys are nullable, so absent ones stay null,
 * while DataCollectionField is a string.
 */
using System;

namespace CYNOVIA.FenviRex
{
    public record MatterCustomFieldInstanceForeignKeysJson : ForeignKeysJson
    {
        public long? Action { get; init; }
        public long? DataCollection { get; init; }
        public long? DataCollectionRecord { get; init; }
        public string DataCollectionField { get; init; }
    }
}
