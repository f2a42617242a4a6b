/*
 * Paints solid black rectangles onto page images to blank out annotated regions, using
 * ImageSharp's Mutate and Paint. The single-image overload fills the rectangle of every annotation
 * passed in, in one Paint pass. The dictionary overload looks up each page image by the
 * annotation's page id and fills only annotations flagged as redactions.
 */
namespace UniversalMigrator.Extract.Dorbevio.DocumentGeneration.v2;

internal static class DocumentGeneration
{
    public static void ApplyRedactions(Image This,
        IEnumerable<UniversalMigrator.Extract.Dorbevio.Legacy.Annotation> Annotations)
    {
        var Brush = Brushes.Solid(Color.Black);

        This.Mutate(x =>
        {
            x.Paint(Canvas =>
                {

                    foreach (var item in Annotations)
                    {
                        // The position fields map straight onto the rectangle with no scaling, so
                        // they must already be in the image's pixel coordinates.
                        var Rectangle = new Rectangle
                        {
                            X = item.Position_Left,
                            Y = item.Position_Top,
                            Height = item.Position_Height,
                            Width = item.Position_Width,
                        };

                        Canvas.Fill(Brush, Rectangle);
                    }
                });
        });
    }

    public static void ApplyRedactions(Dictionary<long, Image> This,
        IEnumerable<UniversalMigrator.Extract.Dorbevio.Legacy.Annotation> Annotations)
    {
        var Brush = Brushes.Solid(Color.Black);

        foreach (var item in Annotations)
        {
            // Annotations whose page id has no entry in the dictionary are skipped without error.
            if (item.IsRedaction &&
                This.TryGetValue(item.DocumentPage.PageId,
                out Image? Image))
            {
                // Each matching annotation gets its own Mutate call, so an image with three
                // redactions is mutated three times.
                Image.Mutate(x =>
                {
                    x.Paint(Canvas =>
                        {
                            var Rectangle = new Rectangle
                            {
                                X = item.Position_Left,
                                Y = item.Position_Top,
                                Height = item.Position_Height,
                                Width = item.Position_Width,
                            };

                            Canvas.Fill(Brush,
                                Rectangle);
                        });
                });
            }
        }
    }
}
