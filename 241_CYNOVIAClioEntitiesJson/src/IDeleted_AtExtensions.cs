/*
 * Treats an IDeleted_At as deleted whenever Deleted_At holds a value.
 */
using CYNOVIA.Clio.Entities.Interfaces;

namespace CYNOVIA.Clio.Entities.Json;

public static class IDeleted_AtExtensions
{
		public static bool IsDeleted(this IDeleted_At This)
		{
			return This.Deleted_At.HasValue;
		}
}
