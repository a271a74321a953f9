using System;
using System.Net;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TelteTor.Entity;
using TelteTor.Helper;
using TelteTor.Login;

namespace TelteTor
{
    /// <summary>
    /// 快速查看当前排名：shows the Sogou result page of one keyword, as the account's region and
    /// device settings (AdliveInfo) see it.
    /// </summary>
    public partial class HtmlView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Set when the page could not be fetched; the caller then does not show the dialog.
        /// </summary>
        public bool isCancel = false;

        private string word;
        private AdliveInfo adliveInfo;
        private LoginItem loginitem;
        private SmartThreadPool.SmartThreadPool pool;
        private HttpHelper m_httpHelper = new HttpHelper();

        public HtmlView(string _word, AdliveInfo _adliveInfo, LoginItem _loginitem, SmartThreadPool.SmartThreadPool _pool)
        {
            InitializeComponent();
            word = _word;
            adliveInfo = _adliveInfo;
            loginitem = _loginitem;
            pool = _pool;
            this.Text = "当前排名【" + word + "】";
            try
            {
                string html = GetResultPage();
                if (html == null)
                {
                    XtraMessageBox.Show("获取关键词“" + word + "”的搜索结果失败，请稍后再试");
                    isCancel = true;
                    return;
                }
                this.webBrowser.DocumentText = html;
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
                isCancel = true;
            }
        }

        /// <summary>
        /// A web (cookie) login previews the ad through xuri's adlive tool, for the chosen
        /// province and device; an API login reads Sogou's own result page. Null on failure.
        /// </summary>
        private string GetResultPage()
        {
            HttpItem item = new HttpItem();
            item.Method = "GET";
            item.UserAgent = "Mozilla/5.0 (Windows NT 6.1) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/31.0.1650.63 Safari/537.36 SE 2.X MetaSr 1.0";
            if (!loginitem.IsXML && adliveInfo != null)
            {
                string apttype = adliveInfo.IsMobile ? "previewMobilePage" : "previewPage";
                string province = adliveInfo.IsLocalMode ? adliveInfo.IP : adliveInfo.ProvinceCode;
                item.URL = string.Format("http://xuri.p4p.sogou.com/tool/adlive/{0}.action?adKey={1}&page=1&province={2}&city=null", apttype, System.Web.HttpUtility.UrlEncode(word), province);
                item.Cookie = loginitem.Cookie;
                item.Host = "xuri.p4p.sogou.com";
            }
            else
            {
                item.URL = "http://www.sogou.com/web?query=" + System.Web.HttpUtility.UrlEncode(word) + "&ie=utf8";
                item.Host = "www.sogou.com";
            }
            HttpResult result = m_httpHelper.GetHtml(item);
            if (result.StatusCode != HttpStatusCode.OK || string.IsNullOrEmpty(result.Html))
            {
                return null;
            }
            return result.Html;
        }
    }
}
