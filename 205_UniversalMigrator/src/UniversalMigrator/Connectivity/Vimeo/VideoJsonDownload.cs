/*
 * Represents one downloadable rendition of a video: quality and rendition labels, a type, height
 * and width, frame rate, a link with an expiry time, creation time, file id, size, an Md5 string
 * and a public name. Equality, hashing and printing cover all thirteen fields after the JsonRecord
 * base, in declaration order. VideoJsonDownloadExtensions reads Link and then Type to pick a file
 * extension.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text;

namespace UniversalMigrator.Connectivity.Vimeo;

public record VideoJsonDownload
	:	JsonRecord,
		IEquatable<VideoJsonDownload>
{
	protected override Type
	EqualityContract
	=>	typeof(VideoJsonDownload);

	public string
	Quality
	{	get;
		init;
	}

	public string
	Rendition
	{	get;
		init;
	}

	/// <summary>
	/// TryGetExtensionFromType reads this as a MIME type to look up a file extension.
	/// </summary>
	public string
	Type
	{	get;
		init;
	}

	public long
	Height
	{	get;
		init;
	}

	public long
	Width
	{	get;
		init;
	}

	/// <summary>
	/// TryGetExtensionFromUri takes the extension from this link's path. It accepts only strings
	/// that parse as absolute URIs.
	/// </summary>
	public string
	Link
	{	get;
		init;
	}

	public DateTimeOffset
	Expires
	{	get;
		init;
	}

	public DateTimeOffset
	Created_Time
	{	get;
		init;
	}

	/// <summary>
	/// Stored as a double, so equality is exact: 29.97 and 29.970001 differ. NaN equals NaN through
	/// the default comparer.
	/// </summary>
	public double
	Fps
	{	get;
		init;
	}

	public string
	Video_File_Id
	{	get;
		init;
	}

	public long
	Size
	{	get;
		init;
	}

	public string
	Md5
	{	get;
		init;
	}

	public string
	Public_Name
	{	get;
		init;
	}

	/// <summary>
	/// Fills three parts of the debugger display. Type goes in the type part, a "Quality -
	/// Rendition - Fps p" label in the data part, and Size as a postfix expression. For example,
	/// Quality "hd", Rendition "720p" and Fps 30 give "hd - 720p - 30p". Fps uses current-culture
	/// formatting, so 29.97 may show as "29,97".
	/// </summary>
	public override DisplayBuilder
	GetDebuggerDisplayBuilder
	(	DisplayBuilder	Builder
	)
	{	return
		base
		.GetDebuggerDisplayBuilder
		(	Builder
		)
		.Type
		.Add
		(	Type
		)
		.Data
		.Add
		(	$"{Quality}"
		+	$" - "
		+	$"{Rendition}"
		+	$" - "
		+	$"{Fps.ToString()}"
		+	$"p"
		)
		.Postfix
		.AddExpression
		(	Size
		);
	}

	public override string
	ToString
	(
	)
	{	StringBuilder
		sb
		=	new
		StringBuilder
		(		$"VideoJsonDownload"
		+	" { "
		);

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
		// Writes all thirteen fields in declaration order. Null strings print empty, and Fps,
		// Size, Expires and Created_Time follow current-culture ToString.
		builder
		.	Append(	$"{nameof(Quality)}"
		+		$" = "
		)
		.	Append(
				$"{Quality}"
			)
		.	Append(	$", "
		+		$"{nameof(Rendition)}"
		+		$" = "
		)
		.	Append(
				$"{Rendition}"
			)
		.	Append(	$", "
		+		$"{nameof(Type)}"
		+		$" = "
		)
		.	Append(
				$"{Type}"
			)
		.	Append(	$", "
		+		$"{nameof(Height)}"
		+		$" = "
		)
		.	Append(
				$"{Height.ToString()}"
			)
		.	Append(	$", "
		+		$"{nameof(Width)}"
		+		$" = "
		)
		.	Append(
				$"{Width.ToString()}"
			)
		.	Append(	$", "
		+		$"{nameof(Link)}"
		+		$" = "
		)
		.	Append(
				$"{Link}"
			)
		.	Append(	$", "
		+		$"{nameof(Expires)}"
		+		$" = "
		)
		.	Append(
				$"{Expires.ToString()}"
			)
		.	Append(	$", "
		+		$"{nameof(Created_Time)}"
		+		$" = "
		)
		.	Append(
				$"{Created_Time.ToString()}"
			)
		.	Append(	$", "
		+		$"{nameof(Fps)}"
		+		$" = "
		)
		.	Append(
				$"{Fps.ToString()}"
			)
		.	Append(	$", "
		+		$"{nameof(Video_File_Id)}"
		+		$" = "
		)
		.	Append(
				$"{Video_File_Id}"
			)
		.	Append(	$", "
		+		$"{nameof(Size)}"
		+		$" = "
		)
		.	Append(
				$"{Size.ToString()}"
			)
		.	Append(	$", "
		+		$"{nameof(Md5)}"
		+		$" = "
		)
		.	Append(
				$"{Md5}"
			)
		.	Append(	$", "
		+		$"{nameof(Public_Name)}"
		+		$" = "
		)
		.	Append(
				$"{Public_Name}"
			)
		;

		return
		true;
	}

	/// <summary>
	/// Thirteen multiply-and-add steps on top of the base hash. Every field compared in Equals must
	/// also be mixed in here, or equal records could hash differently.
	/// </summary>
	public override int
	GetHashCode
	(
	)
	{	return
		(	(	(	(	(	(	(	(	(	(	(	(	(	(	base
																.GetHashCode()
															*	-	1521134295
															+		EqualityComparer<string>
																	.	Default
																	.	GetHashCode
																	(	this
																	.	Quality
																	)
															)
														*	-	1521134295
														+		EqualityComparer<string>
																.	Default
																.	GetHashCode
																(	this
																.	Rendition
																)
														)
													*	-	1521134295
													+		EqualityComparer<string>
															.	Default
															.	GetHashCode
															(	this
															.	Type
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
											+		EqualityComparer<long>
													.	Default
													.	GetHashCode
													(	this
													.	Width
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
									+		EqualityComparer<DateTimeOffset>
											.	Default
											.	GetHashCode
											(	this
											.	Expires
											)
									)
								*	-	1521134295
								+		EqualityComparer<DateTimeOffset>
										.	Default
										.	GetHashCode
										(	this
										.	Created_Time
										)
								)
							*	-	1521134295
							+		EqualityComparer<double>
									.	Default
									.	GetHashCode
									(	this
									.	Fps
									)
							)
						*	-	1521134295
						+		EqualityComparer<string>
								.	Default
								.	GetHashCode
								(	this
								.	Video_File_Id
								)
						)
					*	-	1521134295
					+		EqualityComparer<long>
							.	Default
							.	GetHashCode
							(	this
							.	Size
							)
					)
				*	-	1521134295
				+		EqualityComparer<string>
						.	Default
						.	GetHashCode
						(	this
						.	Md5
						)
				)
			*	-	1521134295
			+		EqualityComparer<string>
					.	Default
					.	GetHashCode
					(	this
					.	Public_Name
					)
			)
		);
	}

	/// <summary>
	/// After the base check, each field is compared with its default comparer. Records that differ
	/// only in Link or Expires are therefore not equal.
	/// </summary>
	public virtual bool
	Equals
	(	VideoJsonDownload?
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
			.	Quality
			,	other
			.	Quality
			)
		&&	EqualityComparer<string>
			.	Default
			.	Equals
			(	this
			.	Rendition
			,	other
			.	Rendition
			)
		&&	EqualityComparer<string>
			.	Default
			.	Equals
			(	this
			.	Type
			,	other
			.	Type
			)
		&&	EqualityComparer<long>
			.	Default
			.	Equals
			(	this
			.	Height
			,	other
			.	Height
			)
		&&	EqualityComparer<long>
			.	Default
			.	Equals
			(	this
			.	Width
			,	other
			.	Width
			)
		&&	EqualityComparer<string>
			.	Default
			.	Equals
			(	this
			.	Link
			,	other
			.	Link
			)
		&&	EqualityComparer<DateTimeOffset>
			.	Default
			.	Equals
			(	this
			.	Expires
			,	other
			.	Expires
			)
		&&	EqualityComparer<DateTimeOffset>
			.	Default
			.	Equals
			(	this
			.	Created_Time
			,	other
			.	Created_Time
			)
		&&	EqualityComparer<double>
			.	Default
			.	Equals
			(	this
			.	Fps
			,	other
			.	Fps
			)
		&&	EqualityComparer<string>
			.	Default
			.	Equals
			(	this
			.	Video_File_Id
			,	other
			.	Video_File_Id
			)
		&&	EqualityComparer<long>
			.	Default
			.	Equals
			(	this
			.	Size
			,	other
			.	Size
			)
		&&	EqualityComparer<string>
			.	Default
			.	Equals
			(	this
			.	Md5
			,	other
			.	Md5
			)
		&&	EqualityComparer<string>
			.	Default
			.	Equals
			(	this
			.	Public_Name
			,	other
			.	Public_Name
			)
		);
	}

	/// <summary>
	/// Copy for with-expressions. Every new property must also be assigned here.
	/// </summary>
	protected VideoJsonDownload
	(	VideoJsonDownload
		original
	):	base
		(	original
		)
	{	this
		.	Quality
		=	original
			.	Quality
			;
		this
		.	Rendition
		=	original
			.	Rendition
			;
		this
		.	Type
		=	original
			.	Type
			;
		this
		.	Height
		=	original
			.	Height
			;
		this
		.	Width
		=	original
			.	Width
			;
		this
		.	Link
		=	original
			.	Link
			;
		this
		.	Expires
		=	original
			.	Expires
			;
		this
		.	Created_Time
		=	original
			.	Created_Time
			;
		this
		.	Fps
		=	original
			.	Fps
			;
		this
		.	Video_File_Id
		=	original
			.	Video_File_Id
			;
		this
		.	Size
		=	original
			.	Size
			;
		this
		.	Md5
		=	original
			.	Md5
			;
		this
		.	Public_Name
		=	original
			.	Public_Name
			;
	}

	public VideoJsonDownload
	(
	)
	{
	}
}
