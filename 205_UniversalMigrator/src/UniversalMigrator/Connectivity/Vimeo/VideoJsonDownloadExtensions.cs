/*
 * Derives a file extension for a download, first from the path of its Link. If that yields
 * nothing, it looks up the Type through MimeTypesMap. Every method accepts a null record and
 * returns null for it.
 */
using System;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using MimeTypesMap;

namespace UniversalMigrator.Connectivity.Vimeo;

public static class VideoJsonDownloadExtensions
{	
	/// <summary>
	/// Returns null for a null record, a blank Link, or a last path segment without a dot. A
	/// relative or malformed Link makes the Uri constructor throw; the exception is ignored and
	/// null is returned.
	/// </summary>
	public static string?
	TryGetExtensionFromUri
	(	this VideoJsonDownload?
		This
	)
	{	string?
		Extension;
		if
		(	(	(	Extension
				=	null
				)
				.	IsBlank()
				)
			)
		{	if
			(	This is not null
			&&	This.Link is string
				uri
			&&	uri
				.	IsNotBlank()
			)
			{	try
				{	Uri
					uri2
					=	new
						Uri
						(	uri
						);

					// Takes the last non-empty path segment, then the text after its last dot; for
					// "/v/clip.mp4" this yields "mp4". A segment with no dot yields null.
					return
					uri2.AbsolutePath
					.	SplitPath
					(	StringSplitOptions.RemoveEmptyEntries
					)
					.	TakeLast(1)
					.	Coalesce()
					.	SplitDot
					(	StringSplitOptions.RemoveEmptyEntries
					)
					.	Skip(1)
					.	TakeLast(1)
					.	FirstOrDefault();
				}
				catch
				(	Exception
					ex
				)
				{	ex.Ignore();
				}
			}
		}

		return
		Extension;
	}

	public static string?
	TryGetExtensionFromType
	(	this VideoJsonDownload?
		This
	)
	=>	MimeTypes
		.	TryGetExtension
		(	This?.Type
		);
	
	/// <summary>
	/// The URI result wins whenever it is non-null. For example, a Link ending in "/clip.mov" with
	/// Type "video/mp4" gives "mov".
	/// </summary>
	public static string?
	TryGetExtension
	(	this VideoJsonDownload?
		Input
	)
	{	return
		Input?
		.	TryGetExtensionFromUri()
		??	Input?
			.	TryGetExtensionFromType();
	}
}
