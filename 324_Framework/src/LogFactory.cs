/*
 * Abstract logger source. LogProvider calls Create on each of its factories for every logger it
 * builds.
 */
namespace Framework;

public abstract class LogFactory:
	DisplayClass
{
#region Methods
	public abstract ILogger Create(LogFactoryArgs Args);
#endregion
}
