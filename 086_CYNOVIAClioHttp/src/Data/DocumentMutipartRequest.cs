/*
 * Describes one part of a multipart document upload, with its part number, byte length and MD5
 * value. The two Create overloads build such parts from lengths.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data {
    public class DocumentMutipartRequest : RequestBase {
        public Optional<long?> Part_Number { get; set; } = new();
        public Optional<long?> Content_Length { get; set; } = new();
        public Optional<string> Content_Md5 { get; set; } = new();
        protected override object GetNextContent() {
            return new System.Dynamic.ExpandoObject()
                .AddProperty(Part_Number, nameof(Part_Number))
                .AddProperty(Content_Length, nameof(Content_Length))
                .AddProperty(Content_Md5, nameof(Content_Md5));
        }
        /// <summary>
        /// Sets only the length and the part number, so Content_Md5 stays at its default. A single
        /// part is numbered 1 unless told otherwise.
        /// </summary>
        public static DocumentMutipartRequest Create(long Content_Length, long Part_Number = 1) {
            return new() {
                Content_Length = Content_Length,
                Part_Number = Part_Number,
            };
        }
        /// <summary>
        /// Parts are numbered in input order from First_Part_Number. For example, lengths [5, 7, 3]
        /// with a first number of 2 give parts 2, 3 and 4. The method uses yield, so nothing is
        /// built until the result is enumerated, and each enumeration makes new objects.
        /// </summary>
        public static IEnumerable<DocumentMutipartRequest> Create(IEnumerable<long> Content_Lengths, long First_Part_Number = 1) {
            var Index = First_Part_Number;
            foreach(var X in Content_Lengths) {
                var Y = Create(X, Index);
                yield return Y;
                ++Index;
            }
        }
    }
}
