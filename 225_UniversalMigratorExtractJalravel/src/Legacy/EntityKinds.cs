using UniversalMigrator.Extract.Jalravel.Resources;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Jalravel.Legacy;

/// <summary>
/// Типы сущностей 
/// </summary>
internal static class EntityKinds
{
	/// <summary>
	/// Разбирает результат запроса 
	/// </summary>
	/// <param name="Input">Сущность в строке</param>
	public static EntityKind Parse(string? Input) => Input?.ToUpperInvariant() switch
	{
		TextInstances.ПЕРСОНА => EntityKind.Person,
		TextInstances.ОРГАНИЗАЦИЯ => EntityKind.Company,
		TextInstances.ГРУППА => EntityKind.Group,
		TextInstances.ПРОЧЕЕ => EntityKind.Other,
		_ => EntityKind.Unknown,
	};
}
