using System.ComponentModel.DataAnnotations;

namespace UniversalMigrator.Storage;

//=========================================================================================================================
/// <summary>
/// Represents a service frame, containing user provides, backend entity, as well as meta info about the incorporation and potential issues during that process
/// </summary>
/// <typeparam name="TFields">Refers to the bank end entity we are calling in the database tables as are reading from the front end and providing errors to it</typeparam>
public  partial class Frame<TFields>:Frame
	where TFields : Packet, new()
{
	//=========================================================================================================================
	#region CONSTRUCTORS

	/// <summary>
	/// Constructor
	/// </summary>
	public Frame() : base()
	{
		// Both copies are created up front so a new frame never holds null packets and EF can map
		// both as required.
		Final = new TFields();
		Original = new TFields();
	}

	/// <summary>
	/// A frame over a packet already filled in: it becomes the frame's original. A packet written in
	/// place (<c>new() { ... }</c>) is taken as this packet, not as an initializer.
	/// </summary>
	[System.Runtime.CompilerServices.OverloadResolutionPriority(1)]
	public Frame(TFields Original) : this()
	{
		this.Original = Original;
	}

	/// <summary>
	/// A frame whose new original packet <paramref name="Initialize"/> fills in.
	/// </summary>
	public Frame(Action<TFields> Initialize) : this()
	{
		Initialize(Original);
	}

	/// <summary>
	/// A frame for a file read whole from its source (<paramref name="Content"/>), named by the path
	/// that the source gives it (<paramref name="InputName"/>): the packet takes the source's address
	/// as its id, a document its folders and file name from that path and the matter that it hangs
	/// under (where one is named); the content is kept where <see cref="FrameContent.Path"/> says.
	/// </summary>
	public Frame(FrameContent Content, string? Matter, string InputName) : this()
	{
		this.InputName = InputName;
		Source.View_Url = Content.Uri;
		Original.Id = Content.Uri;
		string[] Parts = InputName.Split(['/', '\\'], StringSplitOptions.RemoveEmptyEntries);
		if (Original is DocumentContentPacket Document)
		{
			Document.Folder.RelativePath = FolderNames.JoinFolderName(Parts.SkipLast(1));
			if (Matter.IsNotBlank())
				Document.Parent = Matter.From(MigrationDbContextTables.MatterPacket);
		}
		if (Original is DocumentFilePacket File)
			File.File.Name = Parts.LastOrDefault() ?? string.Empty;
		Content.Save();
		this.Create();
	}

	#endregion
	//=========================================================================================================================
	#region PROPERTIES_INLINE


	/// <summary>
	/// Reference to the cleaned and validated value
	/// </summary>
	[Required]
	public TFields Final { get; set; }

	/// <summary>
	/// Reference to the unfiltered original value
	/// </summary>
	[Required]
	public TFields Original { get; set; }
	#endregion
	//=========================================================================================================================
	#region METHODS
	public override TFields Final_Get() => Final;

	public override TFields Original_Get() => Original;

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Clear()
			.Add(Final);

	#endregion
}
