namespace CyvaNia
{
    /// <summary>
    /// Worker Állapotváltozásakor hívódó eseménykezelő.
    /// </summary>
    /// <param name="source"> Az esemény forrása. </param>
    /// <param name="e"> Az új állapot leírása. </param>
    public delegate void StatusChangedEventHandler(object source, StatusChangedEventArgs e);
}
