/*
 * Untyped and typed contracts for parsing argument strings into results.
 */
namespace Framework.CommandLine;

public interface IArgumentSetParser
{
    ArgumentSetResult Parse(IEnumerable<string> Input);
}

public interface IArgumentSetParser<T> where T : ArgumentSetResult
{
    T Parse(IEnumerable<string> Input);
}
