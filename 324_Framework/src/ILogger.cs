/*
 * Defines a logging contract with one abstract member, the four-argument Log. Every level-named,
 * exception-only and multi-line overload is a default method that funnels into that member.
 * Multi-line overloads join their lines into one template and then reuse the string overloads.
 * Implementers only need to supply Log and Dispose. These default members are reachable only
 * through an ILogger-typed reference, not through an implementing class's own type.
 */
namespace Framework;

public interface ILogger:
	IDisposable
{
	/// <summary>
	/// The single member an implementation must provide. All other overloads end here, with
	/// exception set to null when none was given.
	/// </summary>
	void Log(LogLevel Type, Exception? exception, string messageTemplate, params object?[] propertyValues);

#region Helpers
	/// <summary>
	/// Combines template lines into one template after the EmptyIfNull and WhereIsNotNull
	/// filtering, joined with a newline. For example, ["a", "b"] becomes "a\nb".
	/// </summary>
	private static string PrepareTemplate(IEnumerable<string> messageTemplate) => messageTemplate.EmptyIfNull().WhereIsNotNull().Join("\n");
#endregion

	/// <summary>
	/// Routes through the level-named overload, which passes a null exception and maps straight
	/// back to the abstract Log with the same level. Any value outside the six named levels, such
	/// as an integer cast to LogLevel, throws NotImplementedException.
	/// </summary>
	public void Log(LogLevel Type, string messageTemplate, params object[] propertyValues)
	{
		switch (Type)
		{
			case LogLevel.Verbose:     Verbose(default(Exception), messageTemplate, propertyValues);     break;
			case LogLevel.Debug:       Debug(default(Exception), messageTemplate, propertyValues);       break;
			case LogLevel.Information: Information(default(Exception), messageTemplate, propertyValues); break;
			case LogLevel.Warning:     Warning(default(Exception), messageTemplate, propertyValues);     break;
			case LogLevel.Error:       Error(default(Exception), messageTemplate, propertyValues);       break;
			case LogLevel.Fatal:       Fatal(default(Exception), messageTemplate, propertyValues);       break;
			default:                   throw new NotImplementedException();
		}
	}

	/// <summary>
	/// An exception with no message gets a fixed template and no property values. Callers that need
	/// context should use an overload that takes a template.
	/// </summary>
	public void Log(LogLevel Type, Exception exception) => Log(Type, exception, "An unexpected error has occurred");

	/// <summary>
	/// Exception-only shortcuts for each level, all using the fixed message above.
	/// </summary>
	public void Verbose(Exception exception)     => Log(LogLevel.Verbose, exception);
	public void Debug(Exception exception)       => Log(LogLevel.Debug, exception);
	public void Information(Exception exception) => Log(LogLevel.Information, exception);
	public void Warning(Exception exception)     => Log(LogLevel.Warning, exception);
	public void Error(Exception exception)       => Log(LogLevel.Error, exception);
	public void Fatal(Exception exception)       => Log(LogLevel.Fatal, exception);

	/// <summary>
	/// Exception plus template overloads. Each forwards its level and arguments unchanged to the
	/// abstract Log.
	/// </summary>
	public void Verbose(Exception exception, string messageTemplate, params object[] propertyValues)     => Log(LogLevel.Verbose, exception, messageTemplate, propertyValues);
	public void Debug(Exception exception, string messageTemplate, params object[] propertyValues)       => Log(LogLevel.Debug, exception, messageTemplate, propertyValues);
	public void Information(Exception exception, string messageTemplate, params object[] propertyValues) => Log(LogLevel.Information, exception, messageTemplate, propertyValues);
	public void Warning(Exception exception, string messageTemplate, params object[] propertyValues)     => Log(LogLevel.Warning, exception, messageTemplate, propertyValues);
	public void Error(Exception exception, string messageTemplate, params object[] propertyValues)       => Log(LogLevel.Error, exception, messageTemplate, propertyValues);
	public void Fatal(Exception exception, string messageTemplate, params object[] propertyValues)       => Log(LogLevel.Fatal, exception, messageTemplate, propertyValues);

	/// <summary>
	/// Template-only overloads. Each passes a null exception to the abstract Log.
	/// </summary>
	public void Verbose(string messageTemplate, params object[] propertyValues)     => Log(LogLevel.Verbose, default(Exception), messageTemplate, propertyValues);
	public void Debug(string messageTemplate, params object[] propertyValues)       => Log(LogLevel.Debug, default(Exception), messageTemplate, propertyValues);
	public void Information(string messageTemplate, params object[] propertyValues) => Log(LogLevel.Information, default(Exception), messageTemplate, propertyValues);
	public void Warning(string messageTemplate, params object[] propertyValues)     => Log(LogLevel.Warning, default(Exception), messageTemplate, propertyValues);
	public void Error(string messageTemplate, params object[] propertyValues)       => Log(LogLevel.Error, default(Exception), messageTemplate, propertyValues);
	public void Fatal(string messageTemplate, params object[] propertyValues)       => Log(LogLevel.Fatal, default(Exception), messageTemplate, propertyValues);

	/// <summary>
	/// Each multi-line overload below joins its lines with PrepareTemplate and then delegates to
	/// the matching single-string overload. Properties apply to the joined template as a whole, not
	/// line by line.
	/// </summary>
	public void Verbose(IEnumerable<string> messageTemplate, params object[] propertyValues)
	{
		var template = PrepareTemplate(messageTemplate);
		Verbose(template, propertyValues);
	}

	public void Verbose(Exception exception, IEnumerable<string> messageTemplate, params object[] propertyValues)
	{
		var template = PrepareTemplate(messageTemplate);
		Verbose(exception, template, propertyValues);
	}

	public void Debug(IEnumerable<string> messageTemplate, params object[] propertyValues)
	{
		var template = PrepareTemplate(messageTemplate);
		Debug(template, propertyValues);
	}

	public void Debug(Exception exception, IEnumerable<string> messageTemplate, params object[] propertyValues)
	{
		var template = PrepareTemplate(messageTemplate);
		Debug(exception, template, propertyValues);
	}

	public void Information(IEnumerable<string> messageTemplate, params object[] propertyValues)
	{
		var template = PrepareTemplate(messageTemplate);
		Information(template, propertyValues);
	}

	public void Information(Exception exception, IEnumerable<string> messageTemplate, params object[] propertyValues)
	{
		var template = PrepareTemplate(messageTemplate);
		Information(exception, template, propertyValues);
	}

	public void Warning(IEnumerable<string> messageTemplate, params object[] propertyValues)
	{
		var template = PrepareTemplate(messageTemplate);
		Warning(template, propertyValues);
	}

	public void Warning(Exception exception, IEnumerable<string> messageTemplate, params object[] propertyValues)
	{
		var template = PrepareTemplate(messageTemplate);
		Warning(exception, template, propertyValues);
	}

	public void Error(IEnumerable<string> messageTemplate, params object[] propertyValues)
	{
		var template = PrepareTemplate(messageTemplate);
		Error(template, propertyValues);
	}

	public void Error(Exception exception, IEnumerable<string> messageTemplate, params object[] propertyValues)
	{
		var template = PrepareTemplate(messageTemplate);
		Error(exception, template, propertyValues);
	}

	public void Fatal(IEnumerable<string> messageTemplate, params object[] propertyValues)
	{
		var template = PrepareTemplate(messageTemplate);
		Fatal(template, propertyValues);
	}

	public void Fatal(Exception exception, IEnumerable<string> messageTemplate, params object[] propertyValues)
	{
		var template = PrepareTemplate(messageTemplate);
		Fatal(exception, template, propertyValues);
	}

	/// <summary>
	/// Level-parameterised forms of the multi-line overloads, forwarding directly to the abstract
	/// Log.
	/// </summary>
	public void Log(LogLevel Type, IEnumerable<string> messageTemplate, params object[] propertyValues)
	{
		var template = PrepareTemplate(messageTemplate);
		Log(Type, default(Exception), template, propertyValues);
	}

	public void Log(LogLevel Type, Exception exception, IEnumerable<string> messageTemplate, params object[] propertyValues)
	{
		var template = PrepareTemplate(messageTemplate);
		Log(Type, exception, template, propertyValues);
	}
}
