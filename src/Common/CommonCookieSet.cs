/*
 * Builds one cookie string from five fixed cookie names, taking each value from a login's cookie
 * when present and generating one when it is not. GetUpdateKeyWordCookie parses the login cookie
 * once. SearchCookie then looks up each name in list order and falls back to CreateCookie, and
 * both append to a single string passed by reference. One lazily created instance is shared
 * through GetInstance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TelteTor.Helper;
using TelteTor.Login;

namespace TelteTor.Common
{
    class CommonCookieSet
    {
        static CommonCookieSet m_cookieSet = null;
        static object obj = new object();
        ArrayList m_keyList = null;

        private CommonCookieSet()
        {
            // The list order sets the order of the name-value pairs in the output string.
            m_keyList = new ArrayList(new string[] { "SUV", "sgsa_vt_110783_113731", "JSESSIONID", "xuri_sid", "sgsa_id" });
        }

        public static CommonCookieSet GetInstance()
        {
            // Testing for null inside the lock means concurrent first calls create only one
            // instance.
            lock (obj)
            {
                if (m_cookieSet == null) 
                {
                    m_cookieSet = new CommonCookieSet();
                }
            }

            return m_cookieSet;
        }

        public string GetUpdateKeyWordCookie(LoginItem loginItem)
        {
            string strCookie = "";
            List<CookieItem> itemList = HttpCookieHelper.GetCookieList(loginItem.Cookie);
            foreach (string strKey in m_keyList)
            {
                SearchCookie(itemList, strKey, ref strCookie);
            }

            // Strips a single trailing semicolon left by the last appended pair; an empty result
            // is returned unchanged.
            if (strCookie.Length > 0 && strCookie.EndsWith(";"))
            {
                strCookie = strCookie.Substring(0, strCookie.Length - 1);
            }

            return strCookie;
        }

        private void SearchCookie(List<CookieItem> itemList, string strKey, ref string strCookie)
        {
            bool bFound = false;
            foreach (CookieItem item in itemList)
            {
                // The first cookie with a matching key is used, and any later duplicates are
                // ignored.
                if (item.Key == strKey)
                {
                    strCookie = strCookie + HttpCookieHelper.CookieFormat(item.Key, item.Value);
                    bFound = true;
                    break;
                }
            }

            if (bFound == false)
            {
                CreateCookie(strKey, ref strCookie);
            }
        }

        private void CreateCookie(string strKey, ref string strCookie)
        {
            if (strKey == "SUV")
            {
                string strCurrentTime = CommonHelper.GetCurrentTime(CommonHelper.TimeType.Long16);
                strCookie = strCookie
                                + HttpCookieHelper.CookieFormat(strKey, strCurrentTime);
            }
            else if (strKey == "sgsa_vt_110783_113731")
            {
                string strCurrentTime = CommonHelper.GetCurrentTime(CommonHelper.TimeType.Long);
                strCookie = strCookie
                                + HttpCookieHelper.CookieFormat(strKey, strCurrentTime);
            }
            else if (strKey == "JSESSIONID")
            {
                // Example: a Guid without dashes is 32 hex characters; its first 13 and last 7
                // characters joined by a dash give a 21-character value.
                Guid id = Guid.NewGuid();
                string strTempId = id.ToString().Replace("-", "");
                string str1 = strTempId.Substring(0, 13);
                string str2 = strTempId.Substring(strTempId.Length - 7, 7);
                string strValue = str1 + "-" + str2;
                strCookie = strCookie
                                 + HttpCookieHelper.CookieFormat(strKey, strValue);
            }
            else if (strKey == "xuri_sid")
            {
                // Unlike JSESSIONID, this keeps the Guid's dashes, giving 36 lowercase characters.
                string strValue = Guid.NewGuid().ToString().ToLower();
                strCookie = strCookie
                                  + HttpCookieHelper.CookieFormat(strKey, strValue);
            }
            else if (strKey == "sgsa_id")
            {
                // Uses the same Long16 time format as SUV, prefixed with a fixed domain and a
                // pipe.
                string strTemp = CommonHelper.GetCurrentTime(CommonHelper.TimeType.Long16);
                string strValue = "sogou.com|" + strTemp;
                strCookie = strCookie
                    + HttpCookieHelper.CookieFormat(strKey, strValue);
                
            }
        }
    }
}
