/*
 * Accepts entries for the type test when their flags include Directory, and keeps every inherited
 * exclusion while adding one more. With Exclude_EmptyTree set, any entry whose flags include
 * NoScrubData is also rejected.
 */
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace UniversalMigrator.Common.IxroNo;

public record DocumentFolderOptions : FiileSystemEntryOptions
{
	public bool
		Exclude_EmptyTree
	{
		get;
		init;
	}
		=
		default;

	protected override bool MatchesType
	(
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
				FileSystemAttributes.Directory
			);
	}

	protected override bool MatchesOptions
	(
		[DisallowNull] FileSystemAttributes Attributes
	)
	{
		// Both conditions must hold: the base exclusions pass, and either the extra switch is off
		// or the NoScrubData flag is absent.
		return
			base.MatchesOptions
			(
				Attributes
			)
			&&
			(
				Exclude_EmptyTree == false
				||
				Attributes.HasFlag
				(
					FileSystemAttributes.NoScrubData
				)
				==
				false
			);
	}
}
