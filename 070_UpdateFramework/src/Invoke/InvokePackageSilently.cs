/*
 * Starts the deployed package as a separate process without waiting for it to exit. The caller's
 * arguments come first, followed by the InvokedBy argument name and a serialized description from
 * ThisProcess.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using UpdateFramework.Acquire;
using UpdateFramework.CommandLine;
using UpdateFramework.Data.Results;
using UpdateFramework.Invoke.Results;

namespace UpdateFramework.Invoke
{
    public class InvokePackageSilently : InvokePackage
    {
        /// <summary>
        /// Runs synchronously and wraps the outcome in a completed task. Any failure, including a
        /// null return from Process.Start, becomes an ExceptionResult instead of throwing.
        /// </summary>
        public override Task<ResultBase> InvokePackageAsync(InvokePackageArgs Args)
        {
            ResultBase ret;

            try
            {
                var args = new List<string>();
                args.Add(Args.Args);
                args.Add(RequiredArgs());

                var process = Process.Start(CreateProcessStartInfo(Args.FullPath, args));
                if (process is null)
                {
                    throw new UnableToInvokePackageException();
                }

                ret = new ProcessStartedResult(process);
            }
            catch (Exception ex)
            {
                ret = new ExceptionResult(ex);
            }

            return Task.FromResult(ret);
        }

        protected virtual ProcessStartInfo CreateProcessStartInfo(string FullPath, List<string> args)
        {
            var ret = new ProcessStartInfo();
            ret.FileName = FullPath;
            // ArgumentList passes each entry as its own argument, so values containing spaces need
            // no manual quoting.
            ret.ArgumentList.Add(args);

            return ret;
        }

        /// <summary>
        /// Returns the argument name followed by its serialized value, as two separate entries.
        /// </summary>
        protected virtual List<string> RequiredArgs()
        {
            var @using = CommandLineArguments.InvokedBy;

            var arg = @using.ArgName;
            var json = @using.ThisProcess();
            var serialize = @using.Serialize(json);

            return [arg, serialize];
        }
    }
}
