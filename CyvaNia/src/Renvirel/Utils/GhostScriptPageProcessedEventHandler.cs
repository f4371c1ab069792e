/*
 * Delegate type for handlers called as Ghostscript processes each page.
 */
namespace Renvirel.Utils
{
    public delegate void GhostScriptPageProcessedEventHandler(object sender, GhostScriptPageProcessedEventArgs e);
}
