/*
 * Root record for extracted rows: a string-keyed legacy record with a nullable date of last
 * update.
 */
using System;
using System.Data.Common;
using UniversalMigrator.Communications;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.BillQuick.Legacy;

public abstract record LegacyBase : LegacyRecord<string>, ILegacyBase
{
    public required DateOnly? Updated_At { get; init; }
}
