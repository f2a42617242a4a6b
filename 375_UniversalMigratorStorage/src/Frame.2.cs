using System.ComponentModel.DataAnnotations;

namespace UniversalMigrator.Storage;

//=========================================================================================================================
/// <summary>
/// Represents a service frame, containing user provides, backend entity, as well as meta info about the incorporation and potential issues during that process
/// </summary>
/// <typeparam name="TFields">Refers to the bank end entity we are calling in the database tables as are reading from the front end and providing errors to it</typeparam>
public  class Frame<TFields>:Frame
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
