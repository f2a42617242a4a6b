/*
 * Holds four paging links of a paged response as plain strings: First, Last, Next and Previous.
 * Equality, hashing and printing handle them in that order, after the JsonRecord base. The
 * debugger display shows only Next.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text;

namespace UniversalMigrator.Connectivity.Vimeo;

internal record PageResponseJsonPaging
	:	JsonRecord,
		IEquatable<PageResponseJsonPaging>
{
	protected override Type
	EqualityContract
	=>	typeof(PageResponseJsonPaging);

	public string
	First
	{	get;
		init;
	}

	public string
	Last
	{	get;
		init;
	}

	public string
	Next
	{	get;
		init;
	}

	public string
	Previous
	{	get;
		init;
	}

	/// <summary>
	/// Only Next reaches the debugger display, and it is passed through AddExpression rather than
	/// Add.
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
		.Data
		.AddExpression
		(	Next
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
		(		$"PageResponseJsonPaging"
		+	" { "
		);

		// PrintMembers always returns true here, so a null Next and Previous give
		// "PageResponseJsonPaging { ..., Next = , Previous = }", where "..." is whatever the base
		// printed.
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
		builder
		.	Append(	$"{nameof(First)}"
		+		$" = "
		)
		.	Append(
				$"{First}"
			)
		.	Append(	$", "
		+		$"{nameof(Last)}"
		+		$" = "
		)
		.	Append(
				$"{Last}"
			)
		.	Append(	$", "
		+		$"{nameof(Next)}"
		+		$" = "
		)
		.	Append(
				$"{Next}"
			)
		.	Append(	$", "
		+		$"{nameof(Previous)}"
		+		$" = "
		)
		.	Append(
				$"{Previous}"
			)
		;

		return
		true;
	}

	/// <summary>
	/// The ! on Last and Next has no runtime effect; a null link still hashes as 0 through the
	/// default comparer. Each step multiplies the running value by the constant and adds the next
	/// link's hash.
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
						.	First
						)
				)
			*	-	1521134295
			+		EqualityComparer<string>
					.	Default
					.	GetHashCode
					(	this
					.	Last!
					)
			)
		*	-	1521134295
		+		EqualityComparer<string>
				.	Default
				.	GetHashCode
				(	this
				.	Next!
				)
		)
		*	-	1521134295
		+		EqualityComparer<string>
				.	Default
				.	GetHashCode
				(	this
				.	Previous
				)
		);
	}

	/// <summary>
	/// Links compare ordinally and case-sensitively, so URLs that differ only in letter case count
	/// as different pages.
	/// </summary>
	public virtual bool
	Equals
	(	PageResponseJsonPaging?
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
			.	First
			,	other
			.	First
			)
		&&	EqualityComparer<string>
			.	Default
			.	Equals
			(	this
			.	Last
			,	other
			.	Last
			)
		&&	EqualityComparer<string>
			.	Default
			.	Equals
			(	this
			.	Next
			,	other
			.	Next
			)
		&&	EqualityComparer<string>
			.	Default
			.	Equals
			(	this
			.	Previous
			,	other
			.	Previous
			)
		);
	}

	/// <summary>
	/// Serves with-expressions. For example, paging with { Next = null } copies all four links
	/// here, and the initializer then replaces Next.
	/// </summary>
	protected PageResponseJsonPaging
	(	PageResponseJsonPaging
		original
	):	base
		(	original
		)
	{	this
		.	First
		=	original
			.	First
			;
		this
		.	Last
		=	original
			.	Last
			;
		this
		.	Next
		=	original
			.	Next
			;
		this
		.	Previous
		=	original
			.	Previous
			;
	}

	public PageResponseJsonPaging
	(
	)
	{
	}
}
