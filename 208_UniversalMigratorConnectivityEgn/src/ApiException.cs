/*
 * An exception that carries the parsed API error body and builds its message from the form errors
 * inside it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UniversalMigrator.Connectivity.Egnyte
{
    public class ApiException : Exception
    {
        private static string NiceMessage(ErrorJson Input)
        {
            List<ErrorJson> list = [ Input ];
            List<string> lines = [];
            // The loop ends only when the consuming enumeration yields no non-null error. Each
            // error found adds one "code : msg" line per form error, and a null FormErrors adds
            // nothing.
            while (true)
            {
                ErrorJson first = list.GetConsumingEnumerableFirst().WhereIsNotNull().FirstOrDefault();
                if (first == null)
                {
                    break;
                }
                foreach (FormErrorJson line in first.FormErrors.EmptyIfNull())
                {
                    lines.Add(line.Code + " : " + line.Msg);
                }
            }
            // If no form errors exist, the message is an empty joined string.
            return lines.JoinLine();
        }

        public ErrorJson Error { get; }

        public ApiException(ErrorJson Error) : base(NiceMessage(Error))
        {
            this.Error = Error;
        }
    }
}
