/*
 * Exposes custom field definition ids for two user profile properties, each derived from a
 * property selector expression.
 */
using System;
using System.Runtime.CompilerServices;
using System.Linq.Expressions;
using UniversalMigrator;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.LawBase.Legacy;

namespace UniversalMigrator.Extract.LawBase;

public static class CustomFieldDefinitionIds
{
	/// <summary>
	/// Initialized once, when the class is first used, then reused.
	/// </summary>
	public static String CivilAction
	{
		get;
	} = UserPacket.GetCustomFieldDefinitionId<UserProfile>(x => x.CivilAction);

	public static String OriginatingAttorney
	{
		get;
	} = UserPacket.GetCustomFieldDefinitionId<UserProfile>(x => x.OriginatingAttorney);
}
