/*
 * Adds no members and only passes ClassConstants.Class3 to the LawCodeTypeCache base constructor.
 */
using System.Collections.Immutable;

using UniversalMigrator.Extract.Abacus.Xml;

namespace UniversalMigrator.Extract.Abacus.Agents;

internal class Class3Cache : LawCodeTypeCache
{
	public Class3Cache() : base(ClassConstants.Class3) { }
}
