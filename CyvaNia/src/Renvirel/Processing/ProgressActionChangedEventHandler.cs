/*
 * Lists the processing steps a progress change can name, together with the delegate that handlers
 * use for such a change.
 */
namespace Renvirel.Processing
{
    internal enum ProgressAction
    {
        ConvertPsToPdf,
        MakePreviews,
        LoadPreviews,
        RecognizePages,
        GeatherPagesInfo
    }

    internal delegate void ProgressActionChangedEventHandler(object sender, ProgressActionChangedEventArgs args);
}
