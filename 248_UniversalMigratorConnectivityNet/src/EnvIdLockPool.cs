/*
 * Pool of async locks keyed by string, compared with EnvIdComparers.StringComparer.
 */
using System;
using UniversalMigrator.Common;
using Nito.AsyncEx;

namespace UniversalMigrator.Connectivity.NetDocuments
{
	public class EnvIdLockPool : AsyncLockPool<string>
	{
		public EnvIdLockPool() : base(EnvIdComparers.StringComparer) { }
	}
}
