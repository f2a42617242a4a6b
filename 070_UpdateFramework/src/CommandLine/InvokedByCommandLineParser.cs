/*
 * Registers a single option whose value is JSON describing the parent process. The value is
 * deserialized and handed to the caller's callback, wrapped in an InvokedByCommandLineResult.
 */
using Mono.Options;
using UpdateFramework.Data;

namespace UpdateFramework.CommandLine;


public class InvokedByCommandLineParser : CommandLineParser
{
    public InvokedByCommandLineParser()
        : base()
    { }

    public override OptionSet CreateOptionSet(
        OptionSet ParentOptionSet,
        Action<CommandLineResult> OutputResult)
    {
        var options = new OptionSet();
        // The trailing "=" makes Mono.Options require a value for this option, and the callback
        // runs each time the option appears.
        options.Add(
            CommandLineArguments.InvokedBy.ArgName + "=",
            "Provide parent process information via json",
            x =>
            {
                var value = CommandLineArguments.InvokedBy.Deserialize(x);
                var result = new InvokedByCommandLineResult() 
                    { 
                        Value = value,
                    };
                OutputResult(result);
            });

        return options;
    }
}
