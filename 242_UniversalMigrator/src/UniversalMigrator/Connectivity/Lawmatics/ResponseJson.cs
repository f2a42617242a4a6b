/*
 * Shapes of an API response envelope: paging meta, a self link, optional errors and, in the
 * generic form, a typed Data payload. ApiClientException turns a response's error list into an
 * exception. Its message gives each error's debugger display followed by that error's serialized
 * JSON, and the exception keeps the errors for callers. Error records nest field-level detail
 * items under their Meta.
 */
using System;
using System.Collections.Immutable;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Lawmatics {
    public record ResponseJson : JsonRecord {

        /// <summary>
        /// Meta and Links start as empty instances, so they stay non-null when the payload leaves
        /// them out.
        /// </summary>
        public ResponseMetaJson Meta { get; init; } = new ResponseMetaJson();
        public ResponseLinksJson Links { get; init; } = new ResponseLinksJson();
        /// <summary>
        /// Unlike Meta and Links, Errors is nullable, and ApiClientException accepts it either null
        /// or filled.
        /// </summary>
        public ImmutableArray<ErrorJson>? Errors { get; init; }

    }

    public class ApiClientException : AggregateException {

        public ImmutableArray<ErrorJson> Errors { get; }

        /// <summary>
        /// Writes two lines per error, first its display text and then its JSON; if serializing
        /// fails, the exception is ignored and that error keeps only its display line.
        /// </summary>
        private static string GetMessage(ImmutableArray<ErrorJson>? Errors) {
            StringBuilder builder = new StringBuilder();
            foreach (ErrorJson item in Errors.EmptyIfNull()) {
                builder.AppendLine(item.GetDebuggerDisplay());
                try {
                    string data = StaticJsonSerializer<ApiClientSerializer>.Instance.Serialize(item);
                    builder.AppendLine(data);
                } catch (Exception ex) { ex.Ignore(); }
            }
            return builder.ToString();
        }

        /// <summary>
        /// The message is built from the nullable list as given, while the Errors property stores
        /// an empty array in place of null so readers never see null.
        /// </summary>
        public ApiClientException(ImmutableArray<ErrorJson>? Errors) : base(GetMessage(Errors)) => this.Errors = Errors ?? ImmutableArray<ErrorJson>.Empty;

    }

    public record ErrorJson : JsonRecord {

        public long Status { get; init; }
        public string Title { get; init; }
        public string Detail { get; init; }
        public ErrorMetaJson Meta { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder).Id.Add(Status).Data.Add(Title).Postfix.Add(Detail);

    }

    public record ErrorMetaJson : JsonRecord {

        public ImmutableArray<ErrorDetailItemJson>? Errors { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder).Add(Errors);

    }

    public record ErrorDetailItemJson : DisplayRecord {

        /// <summary>
        /// Field_Id and Title have non-null defaults, so the display has values even when the input
        /// leaves them out.
        /// </summary>
        public string Field_Id { get; init; } = Resources.EmptyClassName;
        public ImmutableList<string> Title { get; init; } = ImmutableList.Create<string>();

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder).Id.Add(Field_Id).Data.Add(Title);

    }

    public record ResponseJson<TData> : ResponseJson {

        public TData Data { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder).TryInherit(Data);

    }

    public record ResponseLinksJson : JsonRecord {

        public string Self { get; init; }

    }

    public record ResponseMetaJson : JsonRecord {

        /// <summary>
        /// Paging counts read from the response meta; each stays zero if absent.
        /// </summary>
        public long Total_Pages { get; init; }
        public long Limit_Per_Page { get; init; }
        public long Total_Entries { get; init; }

    }

}
