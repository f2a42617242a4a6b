/*
 * Holds the audit fields shared by legacy records: the created and updated timestamps, the ids of
 * the users who made those changes, and an on-behalf-of id, all nullable and required at init.
 */
using System;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TeamConnect.Legacy
{
    internal record LegacyBase: LegacyRecord<long>
    {
        public required DateTime? Created_At { get; init; }

        public required long? Created_By_Id { get; init; }

        public required long? Created_OnBehalfOf_Id { get; init; }

        public required DateTime? Updated_At { get; init; }

        public required long? Updated_By_Id { get; init; }

    }
}
