namespace Renvirel.Processing
{
    /// <summary>
    /// Processzálás százalékos előrehaladásának átadásának eseménykezelője.
    /// </summary>
    /// <param name="sender"> A forrásobjektum. </param>
    /// <param name="args"> Az új állapotot jelző paraméterek. </param>
    internal delegate void ProgressPercentageChangedEventHandler(object sender, ProgressPercentageChangedEventArgs args);
}
