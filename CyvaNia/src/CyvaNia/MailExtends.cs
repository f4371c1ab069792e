namespace CyvaNia
{
    // Lehetséges értékei a bejövő levélnek. 
    internal enum MailExtends
    {
        /// <summary>
        /// No extension, registered mail, or registered mail with acknowledgement.
        /// </summary>
        None,
        Registered,
        RegisteredWithAcknowledgement
    }
}
