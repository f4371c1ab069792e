namespace Renvirel.Processing
{
    /// <summary>
    /// A WorkerStateChanged esemény kezelojének a delegalt metodusa.
    /// </summary>
    /// <param name="source"> A változás forrása. </param>
    /// <param name="e"> Új állapot. </param>
    public delegate void ProcessingStateChangedEventHandler(object source, ProcessingStateChangedEventArgs e);  
}
