/*
 * A generic source that reports only its options type T from GetTypes.
 */
using UniversalMigrator.Engine;
using System;
using System.Collections.Generic;

namespace UniversalMigrator.Projects;

public record ScriptableEngineSource<T>: ScriptableEngineSource, IEquatable<ScriptableEngineSource<T>>
	where T: MigrationEngineOptionsBase
{
	public override IEnumerable<Type> GetTypes()
	{
		yield return typeof(T);
	}

	/// <summary>
	/// Equal when it is the same instance or the base record's equality holds.
	/// </summary>
	public virtual Boolean Equals(ScriptableEngineSource<T>? other)
	{
		return ReferenceEquals(this, other) || (other is not null && base.Equals(other));
	}
}
