using System;
using System.Runtime.InteropServices;

namespace TelteTor.Core
{
    /// <summary>
    /// WinINet calls for the embedded browser: seeding its cookies and clearing its cache. These
    /// exist only on Windows; elsewhere the calls throw and the callers log it.
    /// </summary>
    public static class WindowApi
    {
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct INTERNET_CACHE_ENTRY_INFO
        {
            public int dwStructSize;
            public IntPtr lpszSourceUrlName;
            public IntPtr lpszLocalFileName;
            public int CacheEntryType;
            public int dwUseCount;
            public int dwHitRate;
            public int dwSizeLow;
            public int dwSizeHigh;
            public System.Runtime.InteropServices.ComTypes.FILETIME LastModifiedTime;
            public System.Runtime.InteropServices.ComTypes.FILETIME ExpireTime;
            public System.Runtime.InteropServices.ComTypes.FILETIME LastAccessTime;
            public System.Runtime.InteropServices.ComTypes.FILETIME LastSyncTime;
            public IntPtr lpHeaderInfo;
            public int dwHeaderInfoSize;
            public IntPtr lpszFileExtension;
            public int dwExemptDelta;
        }

        private const int ERROR_INSUFFICIENT_BUFFER = 122;

        /// <summary>
        /// Sets a cookie for the url in the WinINet store the browser control reads.
        /// </summary>
        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool InternetSetCookie(string lpszUrlName, string lpszCookieName, string lpszCookieData);

        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern IntPtr FindFirstUrlCacheEntry(string lpszUrlSearchPattern, IntPtr lpFirstCacheEntryInfo, ref int lpdwFirstCacheEntryInfoBufferSize);

        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool FindNextUrlCacheEntry(IntPtr hFind, IntPtr lpNextCacheEntryInfo, ref int lpdwNextCacheEntryInfoBufferSize);

        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool DeleteUrlCacheEntry(IntPtr lpszUrlName);

        [DllImport("wininet.dll", SetLastError = true)]
        private static extern bool FindCloseUrlCache(IntPtr hEnumHandle);

        /// <summary>
        /// Deletes every entry of the WinINet (browser) cache, so pages are fetched again.
        /// </summary>
        public static void DelteCache()
        {
            int size = 0;
            FindFirstUrlCacheEntry(null, IntPtr.Zero, ref size);
            if (size == 0 || Marshal.GetLastWin32Error() != ERROR_INSUFFICIENT_BUFFER)
            {
                return;
            }
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                IntPtr find = FindFirstUrlCacheEntry(null, buffer, ref size);
                if (find == IntPtr.Zero)
                {
                    return;
                }
                while (true)
                {
                    INTERNET_CACHE_ENTRY_INFO entry = (INTERNET_CACHE_ENTRY_INFO)Marshal.PtrToStructure(buffer, typeof(INTERNET_CACHE_ENTRY_INFO));
                    DeleteUrlCacheEntry(entry.lpszSourceUrlName);
                    int next = size;
                    if (!FindNextUrlCacheEntry(find, buffer, ref next))
                    {
                        if (Marshal.GetLastWin32Error() != ERROR_INSUFFICIENT_BUFFER)
                        {
                            break;
                        }
                        buffer = Marshal.ReAllocHGlobal(buffer, (IntPtr)next);
                        size = next;
                        if (!FindNextUrlCacheEntry(find, buffer, ref next))
                        {
                            break;
                        }
                    }
                    size = Math.Max(size, next);
                }
                FindCloseUrlCache(find);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }
    }
}
