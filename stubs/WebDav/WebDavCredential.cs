// Stand-in for the outside WebDAV client library (namespace WebDav), which no package registry
// serves: the user name and password the manager sends with basic authentication.
namespace WebDav
{
    public class WebDavCredential
    {
        public string UserName { get; private set; }
        public string Password { get; private set; }

        public WebDavCredential(string userName, string password)
        {
            UserName = userName;
            Password = password;
        }
    }
}
