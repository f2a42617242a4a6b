/*
 * Describes content that may come from a file path, an in-memory string or a byte array, and
 * answers whether it exists, how large it is, and a readable stream for it. Every method checks
 * the sources in the same priority, path first, then text, then bytes, so a non-blank FromPath
 * hides the other two. When none is set the Get methods throw MissingDocumentSourceException,
 * while each Try method catches any exception and returns null instead.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace UniversalMigrator.Storage;

public class PolymorphicStream : OwnedMember
{
	public String FromPath { get; set; } = "";
	public String FromText { get; set; } = "";
	public Byte[] FromBytes { get; set; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		Builder = base.GetDebuggerDisplayBuilder(Builder);
		if (FromPath.IsNotBlank()) Builder = Builder.Data.AddExpression(FromPath, nameof(FromPath));
		else if (FromText.IsNotBlank()) Builder = Builder.Data.AddExpression(FromText, nameof(FromText));
		else if (FromBytes != null) Builder = Builder.Data.AddCount(FromBytes, nameof(FromBytes));
		else Builder = Builder.Data.Add("No Content");
		return Builder;
	}

	public Boolean? TryGetExists()
	{
		Boolean? Exists = default;
		try { Exists = GetExists(); }
		catch(Exception ex) { ex.Ignore(); }
		return Exists;
	}
	
	public Boolean GetExists()
	{
		var Exists = false;
		// Only a path is checked against the file system; text, or a non-null byte array even when
		// empty, counts as existing.
		if (FromPath.IsNotBlank()) 
		{
			var File = new FileInfo(FromPath);
			Exists = File.Exists;
		}
		else if (FromText.IsNotBlank()) Exists = true;
		else if (FromBytes != null) Exists = true;
		else ThrowInvalidValue();
		return Exists;
	}

	public Int64? TryGetContentSize()
	{
		Int64? Length = default;
		try { Length = GetContentSize(); }
		catch(Exception ex) { ex.Ignore(); }
		return Length;
	}

	public Int64 GetContentSize()
	{
		Int64 Length = 0;
		// Text is measured in UTF-8 bytes, not characters, so "héllo" gives 6; a missing file
		// makes FileInfo.Length throw.
		if (FromPath.IsNotBlank()) 
		{
			var File = new FileInfo(FromPath);
			Length = File.Length;
		}
		else if (FromText.IsNotBlank()) Length = Encoding.UTF8.GetByteCount(FromText);
		else if (FromBytes != null) Length = FromBytes.Length;
		else ThrowInvalidValue();
		return Length;
	}

	[DoesNotReturn]
	void ThrowInvalidValue() => throw new MissingDocumentSourceException();
	[DoesNotReturn]
	void ThrowInvalidPath(String Path) => throw new InaccessibleDocumentSourceException(Path);
	public Stream GetStream()
	{
		Stream Output = null;
		if (FromPath.IsNotBlank()) 
		{
			// Any failure to open the file is swallowed here so the null check below reports it as
			// InaccessibleDocumentSourceException carrying the path.
			try { Output = File.OpenRead(FromPath); }
			catch(FileNotFoundException fnf) { fnf.Ignore(); }
			catch(DirectoryNotFoundException dnf) { dnf.Ignore(); }
			catch(IOException io) { io.Ignore(); }
			catch(Exception ex) { ex.Ignore(); }
		}
		else if (FromText.IsNotBlank()) Output = new MemoryStream(Encoding.UTF8.GetBytes(FromText));
		else if (FromBytes != null) Output = new MemoryStream(FromBytes);
		else ThrowInvalidValue();
		if (Output == null) ThrowInvalidPath(FromPath);
		return Output;
	}
	public Stream TryGetStream()
	{
		Stream Output = null;
		try { Output = GetStream(); }
		catch(Exception ex) { ex.Ignore(); }
		return Output;
	}
}
