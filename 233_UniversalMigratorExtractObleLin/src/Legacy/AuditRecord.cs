/*
 * Abstract base that adds creator and updater logins plus nullable creation and update timestamps
 * to a keyed legacy record; BankAccount and ChartOfAccount derive from it.
 */
using System;
using UniversalMigrator.Storage.Legacy;
using static __KeysResolver__;

namespace UniversalMigrator.Extract.ObleLin.Legacy;

internal abstract record AuditRecord<Tkey> : LegacyRecord<Tkey>, IAuditRecord
{
   public required string Created_By_Login { get; init; }
   public required string Updated_By_Login { get; init; }
   public required DateTime?   Created_At   { get; init; }
   public required DateTime?   Updated_At   { get; init; }
}
