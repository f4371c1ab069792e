namespace CyvaNia
{
    //Lehetséges levél típusok.
    internal enum MailType
    {
        /// <summary>
        /// Regular or priority delivery of a mail item.
        /// </summary>
        Regular,
        Priority
    }
}
