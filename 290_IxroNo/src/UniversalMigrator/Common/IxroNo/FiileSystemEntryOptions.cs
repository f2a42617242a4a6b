/*
 * Holds init-only switches that decide whether a file-system entry, described only by its
 * attribute flags, is accepted. Matches checks Include first, then the type test, then the
 * exclusion test, and stops at the first failure. Subclasses override MatchesType to accept their
 * own kind of entry, and they may tighten MatchesOptions. The base type test returns false, so an
 * instance of this record itself never matches.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Common.IxroNo;

public record FiileSystemEntryOptions : DisplayRecord
{
	public bool
		Include
	{
		get;
		init;
	}
		=
		default;

	public bool
		Exclude_Normal
	{
		get;
		init;
	}
		=
		default;

	public bool
		Exclude_Hidden
	{
		get;
		init;
	}
		=
		default;

	public bool
		Exclude_System
	{
		get;
		init;
	}
		=
		default;

	public bool
		Exclude_SystemGenerated
	{
		get;
		init;
	}
		=
		default;

	public bool
		Exclude_ReadOnly
	{
		get;
		init;
	}
		=
		default;

	public bool
		Exclude_Archive
	{
		get;
		init;
	}
		=
		default;

	public bool
		Exclude_Temporary
	{
		get;
		init;
	}
		=
		default;

	public bool
		Exclude_Compressed
	{
		get;
		init;
	}
		=
		default;

	public bool
		Exclude_Encrypted
	{
		get;
		init;
	}
		=
		default;

	public bool
		Exclude_Empty
	{
		get;
		init;
	}
		=
		default;

	public Func
	<
		string,
		bool
	>?
		Exclude_Custom
	{
		get;
		init;
	}
		=
		default;

	/// <summary>
	/// Returns false as soon as any enabled exclusion finds its flag set; with every switch left
	/// false, every entry passes. Example: Exclude_Hidden true and flags Hidden|ReadOnly give
	/// false.
	/// </summary>
	protected virtual bool MatchesOptions
	(
		[DisallowNull] FileSystemAttributes Attributes
	)
	{
		if
		(
			(
				Exclude_Normal == true
				&&
				Attributes.HasFlag
				(
					FileSystemAttributes.Normal
				)
			)
			||
			(
				Exclude_Hidden == true
				&&
				Attributes.HasFlag
				(
					FileSystemAttributes.Hidden
				)
			)
			||
			(
				Exclude_System == true
				&&
				Attributes.HasFlag
				(
					FileSystemAttributes.System
				)
			)
			||
			(
				Exclude_SystemGenerated == true
				&&
				Attributes.HasFlag
				(
					FileSystemAttributes.System
				)
			)
			||
			(
				Exclude_ReadOnly == true
				&&
				Attributes.HasFlag
				(
					FileSystemAttributes.ReadOnly
				)
			)
			||
			(
				Exclude_Archive == true
				&&
				Attributes.HasFlag
				(
					FileSystemAttributes.Archive
				)
			)
			||
			(
				Exclude_Temporary == true
				&&
				Attributes.HasFlag
				(
					FileSystemAttributes.Temporary
				)
			)
			||
			(
				Exclude_Compressed == true
				&&
				Attributes.HasFlag
				(
					FileSystemAttributes.Compressed
				)
			)
			||
			(
				Exclude_Encrypted == true
				&&
				Attributes.HasFlag
				(
					FileSystemAttributes.Encrypted
				)
			)
			||
			(
				Exclude_Empty == true
				&&
				Attributes.HasFlag
				(
					FileSystemAttributes.Offline
				)
			)
		)
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// Default rejects every entry; overrides widen it by OR-ing their own flag check with this
	/// result.
	/// </summary>
	protected virtual bool MatchesType
	(
		[DisallowNull] FileSystemAttributes Attributes
	)
	{
		return false;
	}

	/// <summary>
	/// Include defaults to false, so a newly built options record matches nothing until Include is
	/// set true.
	/// </summary>
	public bool Matches
	(
		[DisallowNull] FileSystemAttributes Attributes
	)
	{
		return
			Include == true
			&&
			MatchesType
			(
				Attributes
			)
			&&
			MatchesOptions
			(
				Attributes
			);
	}
}
