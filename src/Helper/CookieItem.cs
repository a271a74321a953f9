/*
 * Holds one cookie as a plain key and value string pair.
 */
namespace TelteTor.Helper
{
    public class CookieItem
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
