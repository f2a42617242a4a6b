namespace UniversalMigrator.Storage;

/// <summary>
/// FrameError is an optional object dependent on <see cref="Frame"/> for holding latest meta information about a possible error
/// </summary>
public class FrameError : OwnedMember,IDate,IReferenceCode,ISubject,IDescription
{
	//=========================================================================================================================
	#region CONSTRUCTORS

	#endregion
	//=========================================================================================================================
	#region PROPERTIES_INLINE
	public string Agent { get; set; } = string.Empty;
	public DateTimeOffset? Date { get; set; }
	public string ReferenceCode { get; set; } = string.Empty;
	public string Subject { get; set; } = string.Empty;
	public string Description { get; set; } = string.Empty;

	#endregion
	//=========================================================================================================================
	#region METHODS
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Type.Add(ReferenceCode)
			.Data.Add(Subject);

	#endregion
}

//=========================================================================================================================
#region EXTENSION_METHODS

/// <summary>
/// Contain extension methods for the <see cref="FrameError"/> data object class
/// </summary>
public static class FrameErrorExtensions
{
	/// <summary>
	/// Clears <see cref="FrameError"/>
	/// </summary>
	/// <param name="This">Reference to the errors we want to affect</param>
	public static void Clear(this FrameError This)
	{
		This.Agent = string.Empty;
		This.Date = default;
		This.ReferenceCode = string.Empty;
		This.Subject = string.Empty;
		This.Description = string.Empty;
	}

	/// <summary>
	/// Sets <see cref="FrameError"/>
	/// </summary>
	/// <param name="This">Reference to the errors we want to affect</param>
	/// <param name="Input">Reference to the error we want to apply the error to</param>
	public static void Set(this FrameError This, Exception? Input)
	{
		if (Input != null)
		{
			// Uses local time with its offset, so the stored value keeps the offset of the machine
			// that recorded it.
			This.Date = DateTimeOffset.Now;

			// Frame exceptions carry their own code; for any other exception the type name serves
			// as the code.
			if (Input is FrameException FrameException)
			{
				This.ReferenceCode = FrameException.Code;
			}
			else
			{
				This.ReferenceCode = Input.GetType().GetFriendlyName();
			}

			This.Subject = Input.Message ?? string.Empty;

			// The full text of the exception, including its stack and inner exceptions, goes into
			// Description.
			This.Description = $"{Input}";
		}
	}

	/// <summary>
	/// Sets or clears <see cref="FrameError"/>
	/// </summary>
	/// <param name="This">Reference to the errors we want to affect</param>
	/// <param name="Input">Reference to the error we want to apply the error to</param>
	public static void SetOrClear(this FrameError This, Exception? Input)
	{
		if (Input != null) This.Set(Input);
		else This.Clear();
	}
}

#endregion
