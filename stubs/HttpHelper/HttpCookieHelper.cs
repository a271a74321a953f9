// Stand-in for the outside library "HttpHelper" (the sufeinet HttpHelper classes that TelteTor
// embedded in TelteTor.Helper), written for TelteTor from its callers; it is not the original
// source. This file holds HttpCookieHelper, the cookie-string helpers; CookieItem is in src/Helper.
using System.Collections.Generic;

namespace TelteTor.Helper
{
    public static class HttpCookieHelper
    {
        /// <summary>
        /// Splits a cookie string, either a Cookie request header ("a=1; b=2") or a raw Set-Cookie
        /// header ("a=1; Path=/,b=2; HttpOnly"), on ';' and ',' into name/value pairs, in order.
        /// Every piece with a '=' becomes an item (split at the first '=', both sides trimmed), so
        /// attributes such as Path=/ come back too; pieces without '=' (HttpOnly, the date part of
        /// an Expires) are skipped. Null or empty gives an empty list.
        /// </summary>
        public static List<CookieItem> GetCookieList(string strcookie)
        {
            List<CookieItem> items = new List<CookieItem>();
            if (string.IsNullOrEmpty(strcookie))
                return items;

            foreach (string piece in strcookie.Split(new[] { ';', ',' }))
            {
                int eq = piece.IndexOf('=');
                if (eq < 0)
                    continue;
                string key = piece.Substring(0, eq).Trim();
                if (key.Length == 0)
                    continue;
                items.Add(new CookieItem { Key = key, Value = piece.Substring(eq + 1).Trim() });
            }
            return items;
        }

        /// <summary>One pair in Cookie-header form: "key=value;".</summary>
        public static string CookieFormat(string key, string value)
        {
            return string.Format("{0}={1};", key, value);
        }
    }
}
