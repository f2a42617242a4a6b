/*
 * Declares a nullable update timestamp that can be set only during object initialization.
 */
using System;

namespace UniversalMigrator.Extract.RalteFen.Legacy;
internal interface ILegacyBase
{
    DateTime? Updated_At { get; init; }
}
