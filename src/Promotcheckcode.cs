using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using HtmlAgilityPack;
using SmartThreadPool;
using TelteTor.Helper;
using TelteTor.Login;

namespace TelteTor
{
    /// <summary>
    /// The verification code the promotion preview (推广实况, xuri.p4p.sogou.com/tool/adlive) asks
    /// for after too many requests. The dialog requests the preview of sKey at sIP again, shows
    /// the code picture of the page's form, sends the form with the typed code, and returns the
    /// preview page in sHTML (DialogResult Yes) once it no longer asks for a code.
    /// </summary>
    public partial class Promotcheckcode : XtraForm
    {
        private const string CHECKCODE_TEXT = "请输入验证码";

        private SmartThreadPool.SmartThreadPool pool;
        private LoginItem login;
        private string referer;
        private HttpHelper http = new HttpHelper();
        private string formAction = "";
        private string formMethod = "GET";
        private string codeField = "";
        private Dictionary<string, string> formFields = new Dictionary<string, string>();

        /// <summary>
        /// 查询的关键词、IP，以及通过验证后的推广实况页面
        /// </summary>
        public string sKey = "";
        public string sIP = "";
        public string sHTML = "";

        public Promotcheckcode(SmartThreadPool.SmartThreadPool pool, LoginItem login, string referer)
        {
            InitializeComponent();
            this.pool = pool;
            this.login = login;
            this.referer = referer;
        }

        private string PreviewUrl
        {
            get { return "http://xuri.p4p.sogou.com/tool/adlive/previewPage.action?adKey=" + sKey + "&page=1&ip=" + sIP; }
        }

        private HttpResult Request(string url, string method, string postdata, ResultType type)
        {
            HttpItem item = new HttpItem()
            {
                URL = url,
                Method = method,
                Cookie = login.Cookie,
                ContentType = "application/x-www-form-urlencoded",
                Referer = referer,
                Postdata = postdata,
                ResultType = type,
                Allowautoredirect = true
            };
            item.Header.Add("Accept-Language", "zh-cn,zh;q=0.8,en-us;q=0.5,en;q=0.3");
            return http.GetHtml(item);
        }

        private void Promotcheckcode_Load(object sender, EventArgs e)
        {
            LoadCheckCode();
        }

        private void btnChange_Click(object sender, EventArgs e)
        {
            LoadCheckCode();
        }

        /// <summary>
        /// Requests the preview page; a page that still asks for a code gives its form and code
        /// picture, any other page is the answer.
        /// </summary>
        private void LoadCheckCode()
        {
            btnOK.Enabled = false;
            labMessage.Text = "正在获取验证码...";
            pool.QueueWorkItem(new WorkItemCallback(GetCheckCodePage), null, new PostExecuteWorkItemCallback(GetCheckCodePageEnd));
        }

        private object GetCheckCodePage(object obj)
        {
            HttpResult page = Request(PreviewUrl, "GET", null, ResultType.String);
            if (page.StatusCode != HttpStatusCode.OK)
            {
                return null;
            }
            if (!page.Html.Contains(CHECKCODE_TEXT))
            {
                return page.Html;
            }
            HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
            doc.LoadHtml(page.Html);
            HtmlNode form = doc.DocumentNode.SelectSingleNode("//form");
            HtmlNode img = doc.DocumentNode.SelectSingleNode("//form//img") ?? doc.DocumentNode.SelectSingleNode("//img");
            if (form == null || img == null)
            {
                return null;
            }
            formAction = Absolute(form.GetAttributeValue("action", PreviewUrl));
            formMethod = form.GetAttributeValue("method", "GET").ToUpperInvariant();
            formFields.Clear();
            codeField = "";
            HtmlNodeCollection inputs = form.SelectNodes(".//input");
            if (inputs != null)
            {
                foreach (HtmlNode input in inputs)
                {
                    string name = input.GetAttributeValue("name", "");
                    string type = input.GetAttributeValue("type", "text").ToLowerInvariant();
                    if (name == "")
                    {
                        continue;
                    }
                    if (type == "text" && codeField == "")
                    {
                        codeField = name;
                    }
                    else if (type != "submit" && type != "button")
                    {
                        formFields[name] = HtmlEntity.DeEntitize(input.GetAttributeValue("value", ""));
                    }
                }
            }
            HttpResult picture = Request(Absolute(HtmlEntity.DeEntitize(img.GetAttributeValue("src", ""))), "GET", null, ResultType.Byte);
            if (picture.ResultByte == null)
            {
                return null;
            }
            return Image.FromStream(new MemoryStream(picture.ResultByte));
        }

        private void GetCheckCodePageEnd(IWorkItemResult wir)
        {
            object result = wir.Result;
            this.BeginInvoke(new MethodInvoker(delegate
            {
                if (result is string)
                {
                    sHTML = (string)result;
                    this.DialogResult = DialogResult.Yes;
                    return;
                }
                pictureEdit1.Image = result as Image;
                labMessage.Text = result == null ? "获取验证码失败，请换一张" : "";
                btnOK.Enabled = result != null;
            }));
        }

        private string Absolute(string url)
        {
            return new Uri(new Uri(PreviewUrl), url).ToString();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                string code = txtCode.Text.Trim();
                if (code == "")
                {
                    labMessage.Text = "验证码不能为空";
                    return;
                }
                StringBuilder data = new StringBuilder();
                foreach (KeyValuePair<string, string> field in formFields)
                {
                    data.AppendFormat("{0}={1}&", Uri.EscapeDataString(field.Key), Uri.EscapeDataString(field.Value));
                }
                data.AppendFormat("{0}={1}", Uri.EscapeDataString(codeField), Uri.EscapeDataString(code));
                if (formMethod == "POST")
                {
                    Request(formAction, "POST", data.ToString(), ResultType.String);
                }
                else
                {
                    Request(formAction + (formAction.Contains("?") ? "&" : "?") + data.ToString(), "GET", null, ResultType.String);
                }
                txtCode.Text = "";
                // The preview is requested again: the answer, or a new code when this one was wrong.
                LoadCheckCode();
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
