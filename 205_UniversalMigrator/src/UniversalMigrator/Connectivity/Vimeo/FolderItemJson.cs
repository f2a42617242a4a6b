/*
 * Holds the fields shared by folder entries from the Vimeo API: a name, a URI, and creation and
 * modification times, on top of a long-keyed JSON base. FolderJson and VideoJson derive from it.
 * Equality, hashing and printing each run the base first and then these four fields in a fixed
 * order. Derived records extend that chain by calling back into these members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text;

namespace UniversalMigrator.Connectivity.Vimeo;

public record FolderItemJson
	:	JsonBase<long>,
		IEquatable<FolderItemJson>
{
	/// <summary>
	/// Each derived record overrides this with its own type, so the reported contract always names
	/// the most derived record.
	/// </summary>
	protected override Type
	EqualityContract
	=>	typeof(FolderItemJson);

	public string
	Name
	{	get;
		init;
	}

	public string
	Uri
	{	get;
		init;
	}

	public DateTimeOffset
	Created_Time
	{	get;
		init;
	}

	public DateTimeOffset
	Modified_Time
	{	get;
		init;
	}

	public override DisplayBuilder
	GetDebuggerDisplayBuilder
	(	DisplayBuilder	Builder
	)
	{	return
		base
		.GetDebuggerDisplayBuilder
		(	Builder
		)
		.Data
		.Add
		(	Name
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
		(		$"FolderItemJson"
		+	" { "
		);

		// PrintMembers here always returns true, so the text always ends with a space before the
		// closing brace.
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
		// Null strings print as nothing, so an unset record reads "Name = , Uri = , ...". The two
		// times use the current culture's default format.
		builder
		.	Append(	$"{nameof(Name)}"
		+		$" = "
		)
		.	Append(
				$"{Name}"
			)
		.	Append(	$", "
		+		$"{nameof(Uri)}"
		+		$" = "
		)
		.	Append(
				$"{Uri}"
			)
		.	Append(	$", "
		+		$"{nameof(Created_Time)}"
		+		$" = "
		)
		.	Append(
				$"{Created_Time.ToString()}"
			)
		.	Append(	$", "
		+		$"{nameof(Modified_Time)}"
		+		$" = "
		)
		.	Append(
				$"{Modified_Time.ToString()}"
			)
		;

		return
		true;
	}

	/// <summary>
	/// Each step multiplies the running value by the constant and adds the next field's hash. A
	/// null string hashes as 0. Under C#'s default unchecked arithmetic, the products wrap around
	/// instead of throwing.
	/// </summary>
	public override int
	GetHashCode
	(
	)
	{	return
		(	(	(	(	base
					.GetHashCode()
				*	-	1521134295
				+		EqualityComparer<string>
						.	Default
						.	GetHashCode
						(	this
						.	Name
						)
				)
			*	-	1521134295
			+		EqualityComparer<string>
					.	Default
					.	GetHashCode
					(	this
					.	Uri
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
		+		EqualityComparer<DateTimeOffset>
				.	Default
				.	GetHashCode
				(	this
				.	Modified_Time
				)
		);
	}

	/// <summary>
	/// The same-reference check returns early. Otherwise the base must agree before the four fields
	/// are compared. Strings compare ordinally and case-sensitively.
	/// </summary>
	public virtual bool
	Equals
	(	FolderItemJson?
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
			.	Name
			,	other
			.	Name
			)
		&&	EqualityComparer<string>
			.	Default
			.	Equals
			(	this
			.	Uri
			,	other
			.	Uri
			)
		&&	EqualityComparer<DateTimeOffset>
			.	Default
			.	Equals
			(	this
			.	Created_Time
			,	other
			.	Created_Time
			)
		&&	EqualityComparer<DateTimeOffset>
			.	Default
			.	Equals
			(	this
			.	Modified_Time
			,	other
			.	Modified_Time
			)
		);
	}

	/// <summary>
	/// This copy constructor serves with-expressions. Any property added to the record must also be
	/// copied here, or clones lose it.
	/// </summary>
	protected FolderItemJson
	(	FolderItemJson
		original
	):	base
		(	original
		)
	{	this
		.	Name
		=	original
			.	Name
			;
		this
		.	Uri
		=	original
			.	Uri
			;
		this
		.	Created_Time
		=	original
			.	Created_Time
			;
		this
		.	Modified_Time
		=	original
			.	Modified_Time
			;
	}

	public FolderItemJson
	(
	)
	{
	}
}
