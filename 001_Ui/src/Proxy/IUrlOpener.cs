/*
 * Opens a URL, and escapes a fragment so callers can escape parts before building the URL they
 * open.
 */
namespace Proxy
{
    public interface IUrlOpener
    {
        void OpenUrl(string url);
        string EscapeUrl(string fragment);
    }
}
