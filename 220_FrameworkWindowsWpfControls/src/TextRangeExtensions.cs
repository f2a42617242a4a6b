using System;
using System.Collections.Generic;
using System.Windows.Documents;

namespace Framework.Windows.Wpf.Controls
{
    public static class TextRangeExtensions
    {
        /// <summary>
        /// Walks one symbol at a time and counts only positions where text follows, so element
        /// boundaries do not count toward Offset. It returns null if the document ends first.
        /// </summary>
        public static TextPointer CharacterPoint(this TextPointer This, int Offset)
        {
            TextPointer Point = This;
            for (int i = Offset; i > 0 && Point is not null; Point = Point.GetPositionAtOffset(1, LogicalDirection.Forward))
            {
                if (Point.GetPointerContext(LogicalDirection.Forward) == TextPointerContext.Text)
                {
                    i--;
                }
            }
            return Point;
        }
        /// <summary>
        /// Binary search over symbol offsets for the first position whose text from This has length
        /// Offset.
        /// </summary>
        public static TextPointer? CharacterPoint3(this TextPointer This, int Offset)
        {
            TextPointer? Result = null;
            // If offset is 0 return current position
            if (Offset == 0)
                Result = This;
            else
            {
                // Set the range start point
                int startPosition = 0;

                // The length of the text in the range is the size of our end point
                int endPosition = This.GetOffsetToPosition(This.DocumentEnd);

                // Doing this will save the 'binary search' from going down paths that are obviously too far.
                // Multiply offset by 2 as we are expecting there might be non-text items.
                // This only really helps if the textbox has a big document.... and the offset is small
                int offsetStart = Offset * 2;
                if (endPosition > offsetStart)
                {
                    // Advance pointer to offset position
                    TextPointer pointer = This.GetPositionAtOffset(offsetStart, LogicalDirection.Forward);

                    // See if the length of the text is less than or equal the offset. If it is
                    // we can change the end point to be the offsetStart
                    TextRange range = new TextRange(This, pointer);
                    if (range.Text.Length >= Offset)
                        endPosition = offsetStart;
                }

                int? found = null;
                while (found == null)
                {
                    int pos = (int)Math.Floor((startPosition + endPosition) / 2d);
                    List<int> positions = new List<int>() { pos };
                    // Once the window is one symbol wide, both neighbours are tried. Then the loop
                    // ends, matched or not, so it returns null instead of looping forever.
                    if (startPosition >= endPosition - 1)
                    {
                        int posCeil = (int)Math.Ceiling((startPosition + endPosition) / 2d);
                        positions.Add(posCeil);
                    }

                    foreach (int p in positions)
                    {
                        // Advance pointer to mid-point
                        TextPointer pointer = This.GetPositionAtOffset(p, LogicalDirection.Forward);
                        TextRange range = new TextRange(This, pointer);
                        int length = range.Text.Length;

                        if (length == Offset)
                        {
                            // We've got a match! Set it and break
                            found = p;
                            break;
                        }

                        // We haven't got a match, is the length less than the offset?
                        if (length < Offset)
                            // Change the start point to be the mid point
                            startPosition = p;
                        // Is the length greater than the offset?
                        else if (length > Offset)
                            // Change the end point to be the mid point
                            endPosition = p;
                    }
                    if (positions.Count >= 2)
                        break;
                }
                if (found != null)
                {
                    int found1 = found.GetValueOrDefault();
                    // Steps back while the length stays the same, so the earliest position with
                    // that text length is returned instead of one after element tags.
                    for (int i = found1 - 1; i > 0; i--)
                    {
                        TextPointer pointer = This.GetPositionAtOffset(i, LogicalDirection.Forward);
                        TextRange range = new TextRange(This, pointer);
                        if (range.Text.Length != Offset)
                        {
                            break;
                        }
                        found1 = i;
                    }
                    // Return text pointer
                    Result = This.GetPositionAtOffset(found1, LogicalDirection.Forward);
                }
            }
            return Result;
        }
        /// <summary>
        /// Grows the step until the range contains text, which skips element symbols. The result is
        /// null if the document ends, or if a step overshoots and a multi-character step makes
        /// Remain negative.
        /// </summary>
        public static TextPointer? CharacterPoint2(this TextPointer This, int Offset)
        {
            TextPointer? Result = null;
            Result = This;
            TextPointer TmpPointer = This;
            int Remain = Offset;
            int Step = 1;
            while (Remain > 0)
            {
                TextPointer? pointer = TmpPointer.GetPositionAtOffset(Step, LogicalDirection.Forward);
                if (pointer is null)
                {
                    Result = null;
                    break;
                }
                string String = new TextRange(TmpPointer, pointer).Text;
                if (String.Length > 0)
                {
                    Step = 1;
                    Remain -= String.Length;
                    Result = pointer;
                    TmpPointer = pointer;
                }
                else
                {
                    Step++;
                }
            }
            if (Remain < 0)
            {
                Result = null;
            }
            return Result;
        }
        /// <summary>
        /// The second pointer is counted from the first, so Length is measured from Offset and not
        /// from the range start.
        /// </summary>
        public static TextRange? SubString(this TextRange This, int Offset, int Length)
        {
            TextRange? Result = null;
            TextPointer? Pointer = This.Start.CharacterPoint(Offset);
            if (Pointer is not null)
            {
                TextPointer? Pointer1 = Pointer.CharacterPoint(Length);
                if (Pointer1 is not null)
                {
                    Result = new TextRange(Pointer, Pointer1);
                }
            }
            return Result;
        }
        public static TextRange? SubString3(this TextRange This, int Offset, int Length)
        {
            TextRange? Result = null;
            TextPointer? Pointer = This.Start.CharacterPoint3(Offset);
            if (Pointer is not null)
            {
                TextPointer? Pointer1 = Pointer.CharacterPoint3(Length);
                if (Pointer1 is not null)
                {
                    Result = new TextRange(Pointer, Pointer1);
                }
            }
            return Result;
        }
        public static TextRange? SubString2(this TextRange This, int Offset, int Length)
        {
            TextRange? Result = null;
            TextPointer? Pointer = This.Start.CharacterPoint2(Offset);
            if (Pointer is not null)
            {
                TextPointer? Pointer1 = Pointer.CharacterPoint2(Length);
                if (Pointer1 is not null)
                {
                    Result = new TextRange(Pointer, Pointer1);
                }
            }
            return Result;
        }
        /// <summary>
        /// Resolves the index range against the plain-text length. For example, ^3.. on 10
        /// characters gives offset 7 and length 3.
        /// </summary>
        public static TextRange? SubString(this TextRange This, Range Range)
        {
            string TextContent = This.Text;
            (int Offset, int Length) = Range.GetOffsetAndLength(TextContent.Length);
            return This.SubString(Offset, Length);
        }
    }
}
