/*
 * Pulls design data for the token by region code. VALUE content is a ZIP of XML tables, while
 * VALUEW and VALUEX are gzip-compressed XML holding matter categories and matter types. Each
 * reader returns null rather than an empty array when nothing is found. Table parsing tolerates
 * failures per entry, whereas decompression or XML errors in the category and type readers
 * propagate to the caller.
 */
using System.Collections.Immutable;
using System.IO.Compression;
using System.Xml.Serialization;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.AdminData;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.MatterCategories;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.MatterTypes;
using MatterCategories = UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.MatterCategories.MatterCategories;
using MatterCategory = UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.MatterCategories.MatterCategory;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public static class IDesignTokenEndpointExtensions
{
	/// <summary>
	/// The raw VALUE content for the one table id is wrapped without being parsed; null if the
	/// endpoint returns nothing.
	/// </summary>
	public static async Task<TablePackage?> GetSingleTablePackageAsync(this IDesignTokenEndpoint This, string TableId, CancellationToken Token = default)
	{
		TablePackage? ret = null;
		string[] Assigned = new[] { TableId };
		if (await This.GetRegionContentAsync("VALUE", Assigned, Token)
		is { } zip)
		{
			ret = new TablePackage
			{
				Id = TableId,
				Content = zip
			};
		}
		return ret;
	}

	public static async Task<ImmutableArray<Table>?> GetTablePackageAsync(this IDesignTokenEndpoint This, CancellationToken Token = default)
	{
		ImmutableArray<Table>? ret
			= default(ImmutableArray<Table>?);
		List<Table> tret
			= new List<Table>();
		// An empty id list requests all tables.
		if (await This.GetRegionContentAsync("VALUE", Array.Empty<string>(), Token)
		is { } zip)
		{
			try
			{
				using TemporaryFileStream ZipStream = zip.OpenRead();
				using ZipArchive Zip = new(ZipStream, ZipArchiveMode.Read);
				// Only non-empty entries whose names end in ".XML_INT" are read, sorted by full
				// path ignoring case so table order is stable.
				List<ZipArchiveEntry> ZipEntries
					= Zip.Entries
					.Where(x => x.Name.AsText().EndsWith(".XML_INT"))
					.Where(x => x.Length > 0)
					.OrderBy(x => x.FullName, StringComparer.InvariantCultureIgnoreCase)
					.ToList();
				foreach (ZipArchiveEntry item in ZipEntries)
				{
					try
					{
						using Stream ZippedStream
							= await item.OpenAsync(Token);
						if (ZippedStream.DeserializeXml<Table>()
						is { } t)
						{
							tret.Add(t);
						}
					}
					catch (Exception g)
					{
						// A failed entry is skipped and the remaining entries are still read.
						g.Ignore();
					}
				}
			}
			catch (Exception f)
			{
				// A failure opening the archive keeps whatever tables were already parsed.
				f.Ignore();
			}
		}
		// No tables gives null instead of an empty array.
		if (tret.Any())
			ret = tret.ToImmutableArray();
		return ret;
	}

	public static async Task<ImmutableArray<MatterCategory>?> GetMatterCategoryPackageAsync(this IDesignTokenEndpoint This, CancellationToken Token = default)
	{
		ImmutableArray<MatterCategory>? ret
			= default(ImmutableArray<MatterCategory>?);
		if (await This.GetRegionContentAsync("VALUEW", Array.Empty<string>(), Token)
		is { } zip)
		{
			using Stream? Decompressed = zip.GetCompressedStream();
			// A null file or a missing MatterCategory list leaves the result null.
			if (Decompressed.DeserializeXml<MatterCategories>()
					?.MatterCategory
			is { } categories)
				ret = categories.ToImmutableArray();
		}
		return ret;
	}

	public static async Task<ImmutableArray<MatterType>?> GetMatterTypePackageAsync(this IDesignTokenEndpoint This, CancellationToken Token = default)
	{
		ImmutableArray<MatterType>? ret
			= default(ImmutableArray<MatterType>?);
		if (await This.GetRegionContentAsync("VALUEX", Array.Empty<string>(), Token)
		is { } zip)
		{
			using Stream? Decompressed = zip.GetCompressedStream();
			if (Decompressed.DeserializeXml<MatterTypes>()
					?.MatterType
				is { } types)
			{
				ret = types.ToImmutableArray();
			}
		}
		return ret;
	}

	/// <summary>
	/// Returns a decompressing gzip reader over the file, or null when the file is null or cannot
	/// be opened.
	/// </summary>
	private static Stream? GetCompressedStream(this TemporaryFile? This)
	{
		Stream? ret = null;
		if (This?.OpenRead() is { } z)
			ret = new GZipStream(z, CompressionMode.Decompress);
		return ret;
	}

	/// <summary>
	/// The whole stream is read into text before deserializing. A null stream, or a result that is
	/// not a T, gives default.
	/// </summary>
	private static T? DeserializeXml<T>(this Stream? This)
	{
		T? ret = default;
		if (This != null)
		{
			XmlSerializer x = new(typeof(T));
			using var sr = new StreamReader(This);
			using TextReader reader = new StringReader(sr.ReadToEnd());
			if (x.Deserialize(reader) is T tt)
				ret = tt;
		}
		return ret;
	}
}
