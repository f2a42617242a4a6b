/*
 * Accepts entries for the type test when their attribute flags include File, since the inherited
 * test rejects everything.
 */
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace UniversalMigrator.Common.IxroNo;

public record DocumentFileOptions : FiileSystemEntryOptions
{
	protected override bool MatchesType(
		[DisallowNull] FileSystemAttributes Attributes
	)
	{
		return
			base.MatchesType
			(
				Attributes
			)
			||
			Attributes.HasFlag
			(
				FileSystemAttributes.File
			);
	}
}
