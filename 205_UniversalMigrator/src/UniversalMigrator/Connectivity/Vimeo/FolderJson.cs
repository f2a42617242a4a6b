/*
 * Marks a folder entry as its own record type. It adds no fields, so printing, hashing and
 * equality all defer to FolderItemJson. Only EqualityContract and the type name written by
 * ToString differ from the parent.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text;

namespace UniversalMigrator.Connectivity.Vimeo;

public record FolderJson
	:	FolderItemJson,
		IEquatable<FolderJson>
{
	protected override Type
	EqualityContract
	=>	typeof(FolderJson);

	public override string
	ToString
	(
	)
	{	StringBuilder
		sb
		=	new
		StringBuilder
		(		$"FolderJson"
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
	{	return
		base
		.	PrintMembers
		(	builder
		);
	}

	public override int
	GetHashCode
	(
	)
	{	return
		(	base
			.GetHashCode()
		);
	}

	public virtual bool
	Equals
	(	FolderJson?
		other
	)
	{	return
		(object)this
		==	other
		||
		base
		.	Equals
		(	other
		);
	}

	protected FolderJson
	(	FolderJson
		original
	):	base
		(	original
		)
	{

	}

	public FolderJson
	(
	)
	{
	}
}
