/*
 * Describes one video entry. On top of the shared folder-entry fields it adds a description, link,
 * duration, width, height, release time, status, resource key and an optional list of download
 * renditions. Printing, hashing and equality chain to FolderItemJson first, then handle the nine
 * new fields in declaration order. The debugger display is inherited, so it shows only Name.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text;

namespace UniversalMigrator.Connectivity.Vimeo;

public record VideoJson
	:	FolderItemJson,
		IEquatable<VideoJson>
{
	/// <summary>
	/// Keeps VideoJson reported as a type distinct from FolderJson, its sibling under
	/// FolderItemJson.
	/// </summary>
	protected override Type
	EqualityContract
	=>	typeof(VideoJson);

	public string
	Description
	{	get;
		init;
	}

	public string
	Link
	{	get;
		init;
	}

	public long
	Duration
	{	get;
		init;
	}

	public long
	Width
	{	get;
		init;
	}

	public long
	Height
	{	get;
		init;
	}

	public DateTimeOffset
	Release_Time
	{	get;
		init;
	}

	public string
	Status
	{	get;
		init;
	}

	public string
	Resource_Key
	{	get;
		init;
	}

	/// <summary>
	/// A null Download means no value at all, which is distinct from a present but empty array.
	/// Each item is a VideoJsonDownload, whose Link and Type the extension helpers read.
	/// </summary>
	public ImmutableArray<VideoJsonDownload>?
	Download
	{	get;
		init;
	}

	public override string
	ToString
	(
	)
	{	StringBuilder
		sb
		=	new
		StringBuilder
		(		$"VideoJson"
		+	" { "
		);

		// PrintMembers always returns true here, so the output ends with " }".
		if (PrintMembers(sb))
		{	sb
			.Append(' ')
			; }
		sb
		.Append(
			'}'
		);

		return
		sb.ToString();
	}

	protected override bool
	PrintMembers
	(	StringBuilder	builder
	)
	{	if
		(	base
			.	PrintMembers
			(	builder
			)
		)
		{	builder
			.	Append(	", "
			)
			; }
		// Download prints through Nullable.ToString, which yields an empty string when it is null.
		// The numbers and Release_Time use current-culture formatting.
		builder
		.	Append(	$"{nameof(Description)}"
		+		$" = "
		)
		.	Append(
				$"{Description}"
			)
		.	Append(	$", "
		+		$"{nameof(Link)}"
		+		$" = "
		)
		.	Append(
				$"{Link}"
			)
		.	Append(	$", "
		+		$"{nameof(Duration)}"
		+		$" = "
		)
		.	Append(
				$"{Duration.ToString()}"
			)
		.	Append(	$", "
		+		$"{nameof(Width)}"
		+		$" = "
		)
		.	Append(
				$"{Width.ToString()}"
			)
		.	Append(	$", "
		+		$"{nameof(Height)}"
		+		$" = "
		)
		.	Append(
				$"{Height.ToString()}"
			)
		.	Append(	$", "
		+		$"{nameof(Release_Time)}"
		+		$" = "
		)
		.	Append(
				$"{Release_Time.ToString()}"
			)
		.	Append(	$", "
		+		$"{nameof(Status)}"
		+		$" = "
		)
		.	Append(
				$"{Status}"
			)
		.	Append(	$", "
		+		$"{nameof(Resource_Key)}"
		+		$" = "
		)
		.	Append(
				$"{Resource_Key}"
			)
		.	Append(	$", "
		+		$"{nameof(Download)}"
		+		$" = "
		)
		.	Append(
				$"{Download.ToString()}"
			)
		;

		return
		true;
	}

	/// <summary>
	/// Ten multiply-and-add steps, starting from the base hash. For example, with a base hash of 0
	/// and a null Description, the first step yields 0 * -1521134295 + 0 = 0. Download hashes
	/// through ImmutableArray, which uses the hash of the wrapped array reference, not its items.
	/// </summary>
	public override int
	GetHashCode
	(
	)
	{	return
		(	(	(	(	(	(	(	(	(	(	base
												.GetHashCode()
											*	-	1521134295
											+		EqualityComparer<string>
													.	Default
													.	GetHashCode
													(	this
													.	Description
													)
											)
										*	-	1521134295
										+		EqualityComparer<string>
												.	Default
												.	GetHashCode
												(	this
												.	Link
												)
										)
									*	-	1521134295
									+		EqualityComparer<long>
											.	Default
											.	GetHashCode
											(	this
											.	Duration
											)
									)
								*	-	1521134295
								+		EqualityComparer<long>
										.	Default
										.	GetHashCode
										(	this
										.	Width
										)
								)
							*	-	1521134295
							+		EqualityComparer<long>
									.	Default
									.	GetHashCode
									(	this
									.	Height
									)
							)
						*	-	1521134295
						+		EqualityComparer<DateTimeOffset>
								.	Default
								.	GetHashCode
								(	this
								.	Release_Time
								)
						)
					*	-	1521134295
					+		EqualityComparer<string>
							.	Default
							.	GetHashCode
							(	this
							.	Status
							)
					)
				*	-	1521134295
				+		EqualityComparer<string>
						.	Default
						.	GetHashCode
						(	this
						.	Resource_Key
						)
				)
			*	-	1521134295
			+		EqualityComparer<ImmutableArray<VideoJsonDownload>?>
					.	Default
					.	GetHashCode
					(	this
					.	Download
					)
			)
		);
	}

	/// <summary>
	/// Download compares through ImmutableArray.Equals, which checks the wrapped array reference.
	/// Two videos whose download lists hold equal items in separate arrays are therefore not equal,
	/// and a null Download equals only null.
	/// </summary>
	public virtual bool
	Equals
	(	VideoJson?
		other
	)
	{	return
		(object)this
		==	other
		||
		(	base
			.	Equals
			(	other
			)
		&&	EqualityComparer<string>
			.	Default
			.	Equals
			(	this
			.	Description
			,	other
			.	Description
			)
		&&	EqualityComparer<string>
			.	Default
			.	Equals
			(	this
			.	Link
			,	other
			.	Link
			)
		&&	EqualityComparer<long>
			.	Default
			.	Equals
			(	this
			.	Duration
			,	other
			.	Duration
			)
		&&	EqualityComparer<long>
			.	Default
			.	Equals
			(	this
			.	Width
			,	other
			.	Width
			)
		&&	EqualityComparer<long>
			.	Default
			.	Equals
			(	this
			.	Height
			,	other
			.	Height
			)
		&&	EqualityComparer<DateTimeOffset>
			.	Default
			.	Equals
			(	this
			.	Release_Time
			,	other
			.	Release_Time
			)
		&&	EqualityComparer<string>
			.	Default
			.	Equals
			(	this
			.	Status
			,	other
			.	Status
			)
		&&	EqualityComparer<string>
			.	Default
			.	Equals
			(	this
			.	Resource_Key
			,	other
			.	Resource_Key
			)
		&&	EqualityComparer<ImmutableArray<VideoJsonDownload>?>
			.	Default
			.	Equals
			(	this
			.	Download
			,	other
			.	Download
			)
		);
	}

	/// <summary>
	/// Copy for with-expressions. Download is copied as the same immutable array, so the clone
	/// shares its items.
	/// </summary>
	protected VideoJson
	(	VideoJson
		original
	):	base
		(	original
		)
	{	this
		.	Description
		=	original
			.	Description
			;
		this
		.	Link
		=	original
			.	Link
			;
		this
		.	Duration
		=	original
			.	Duration
			;
		this
		.	Width
		=	original
			.	Width
			;
		this
		.	Height
		=	original
			.	Height
			;
		this
		.	Release_Time
		=	original
			.	Release_Time
			;
		this
		.	Status
		=	original
			.	Status
			;
		this
		.	Resource_Key
		=	original
			.	Resource_Key
			;
		this
		.	Download
		=	original
			.	Download
			;
	}

	public VideoJson
	(
	)
	{
	}
}
