/*
 * Holds the program's tunable integers (timings, counts, on/off flags and thread limits), loads
 * them from main.xml in the startup folder and builds thread pools sized from them. One shared
 * instance is handed out by GetInstance, and every field starts with a built-in default that
 * LoadConfig overwrites only for tags that are present with non-empty text. LoadConfig has to run
 * before the getters or the Create*Pool methods for the file's values to apply, because each pool
 * reads its limit when it is created. WriteLog uses the loaded log flag to decide whether to pass
 * a message to LogHelper.
 */
using System.Windows.Forms;
using System.Xml;

namespace TelteTor.Helper
{
    class XmlConfigHelper
    {
        /// <summary>
        /// Only the file name; the constructor joins it onto Application.StartupPath, so the file
        /// is looked for next to the executable rather than in the working folder.
        /// </summary>
        private const string XML_FILE_NAME = "main.xml";
        #region 配置文件的节点
        /// <summary>
        /// Defaults kept whenever main.xml lacks a tag or leaves it empty. WriteLog compares m_iLog
        /// with exactly 1, so any other value, such as 0 or 2, turns logging off.
        /// </summary>
        int m_iLog = 1;
        int m_iRankPostTime = 100;
        int m_iPricePostTime = 100;
        int m_iAjaxKeyWordUpdateFailedNumber = 1;
        int m_iXmlKeyWordUpdateTime = 500;
        int m_iAjaxKeyWordUpdateTime = 5000;
        int m_iXmlPriceUpdateTime = 20000;
        int m_iAjaxPriceUpdateTime = 20000;
        int m_iXmlUIUpdateTime = 500;
        int m_iAjaxUIUpdateTime = 5000;
        int m_iXmlSendToRankQueueTime = 500;
        int m_iAjaxSendToRankQueueTime = 500;
        int m_iXmlPriceUpdateSendToRankQueueTime = 1000;
        int m_iAjaxPriceUpdateSendToRankQueueTime = 1000;
        int m_iXmlIsUpdateKeyWord = 1;
        int m_iAjaxIsUpdateKeyWord = 1;
        int m_iXmlPriceKeyWordUpdateNumber = 100;
        int m_iXmlKeyWordUpdateNumber = 100;
        int m_iSendToRankRate = 1;
        int m_iPriceQueueExecNumber = 10;
        int m_iExcept = 1;
        /// <summary>
        /// m_iMain, m_iRank and m_iPrice become the maximum worker counts of the pools built by
        /// CreateMainPool, CreateRankPool and CreatePricePool.
        /// </summary>
        int m_iMain = 10;
        int m_iRank = 2;
        int m_iPrice = 2;
        /// <summary>
        /// Tag names looked up as direct children of the root element. The file must use the tag
        /// text, not the constant name: XML_NODE_KEY_WORD_UPDATE_FAILED_NUMBER maps to a tag
        /// starting with ajax_, and the two price-update send-to-rank tags carry an extra after_ in
        /// the middle.
        /// </summary>
        private const string XML_NODE_LOG = "log";
        private const string XML_NODE_RANK_POST_TIME = "rank_post_time";
        private const string XML_NODE_PRICE_POST_TIME = "price_post_time";
        private const string XML_NODE_KEY_WORD_UPDATE_FAILED_NUMBER = "ajax_update_key_word_failed_number";
        private const string XML_NODE_XML_KEY_WORD_UPDATE_TIME = "xml_key_word_update_time";
        private const string XML_NODE_AJAX_KEY_WORD_UPDATE_TIME = "ajax_key_word_update_time";
        private const string XML_NODE_XML_PRICE_UPDATE_TIME = "xml_price_update_time";
        private const string XML_NODE_AJAX_PRICE_UPDATE_TIME = "ajax_price_update_time";
        private const string XML_NODE_XML_UI_UPDATE_TIME = "xml_ui_update_time";
        private const string XML_NODE_AJAX_UI_UPDATE_TIME = "ajax_ui_update_time";
        private const string XML_NODE_XML_SENDTO_RANKQUEUE_TIME = "xml_sendto_rankqueue_time";
        private const string XML_NODE_AJAX_SENDTO_RANKQUEUE_TIME = "ajax_sendto_rankqueue_time";
        private const string XML_NODE_SENDTO_RANKQUEUE_RATE = "sendto_rankqueue_rate";
        private const string XML_NODE_PRICE_QUEUE_EXEC_NUMBER = "price_queue_exec_number";
        private const string XML_NODE_XML_KEY_WORD_UPDATE_NUMBER = "xml_key_word_update_number";
        private const string XML_NODE_XML_PRICE_KEY_WORD_UPDATE_NUMBER = "xml_price_key_word_update_number";
        private const string XML_NODE_XML_IS_KEY_WORD_UPDATE = "xml_is_key_word_update";
        private const string XML_NODE_AJAX_IS_KEY_WORD_UPDATE = "ajax_is_key_word_update";
        private const string XML_NODE_XML_PRICE_UPDATE_SENDTO_RANK_TIME = "xml_price_update_after_sendto_rankqueue_time";
        private const string XML_NODE_AJAX_PRICE_UPDATE_SENDTO_RANK_TIME = "ajax_price_update_after_sendto_rankqueue_time";
        private const string XML_NODE_EXCEPT = "except";
        private const string XML_NODE_MAIN = "main";
        private const string XML_NODE_RANK = "rank";
        private const string XML_NODE_PRICE = "price";

        #endregion
        /// <summary>
        /// Shared instance, created on the first GetInstance call.
        /// </summary>
        private static XmlConfigHelper m_xmlHelper;

        /// <summary>
        /// Every property below reads and writes one field directly. A setter changes only the
        /// value in memory and does nothing to main.xml, and a later LoadConfig overwrites it for
        /// any tag present in the file.
        /// </summary>
        public int IRankPostTime
        {
            get { return m_iRankPostTime; }
            set { m_iRankPostTime = value; }
        }

        public int IPricePostTime
        {
            get { return m_iPricePostTime; }
            set { m_iPricePostTime = value; }
        }

        public int IAjaxKeyWordUpdateFailedNumber
        {
            get { return m_iAjaxKeyWordUpdateFailedNumber; }
            set { m_iAjaxKeyWordUpdateFailedNumber = value; }
        }

        public int IXmlKeyWordUpdateTime
        {
            get { return m_iXmlKeyWordUpdateTime; }
            set { m_iXmlKeyWordUpdateTime = value; }
        }
        public int IAjaxKeyWordUpdateTime
        {
            get { return m_iAjaxKeyWordUpdateTime; }
            set { m_iAjaxKeyWordUpdateTime = value; }
        }

        public int IXmlPriceUpdateTime
        {
            get { return m_iXmlPriceUpdateTime; }
            set { m_iXmlPriceUpdateTime = value; }
        }

        public int IAjaxPriceUpdateTime
        {
            get { return m_iAjaxPriceUpdateTime; }
            set { m_iAjaxPriceUpdateTime = value; }
        }

        public int IXmlUIUpdateTime
        {
            get { return m_iXmlUIUpdateTime; }
            set { m_iXmlUIUpdateTime = value; }
        }

        public int IAjaxUIUpdateTime
        {
            get { return m_iAjaxUIUpdateTime; }
            set { m_iAjaxUIUpdateTime = value; }
        }

        public int IAjaxSendToRankQueueTime
        {
            get { return m_iAjaxSendToRankQueueTime; }
            set { m_iAjaxSendToRankQueueTime = value; }
        }

        public int IXmlSendToRankQueueTime
        {
            get { return m_iXmlSendToRankQueueTime; }
            set { m_iXmlSendToRankQueueTime = value; }
        }

        public int ISendToRankRate
        {
            get { return m_iSendToRankRate; }
            set { m_iSendToRankRate = value; }
        }

        public int IPriceQueueExecNumber
        {
            get { return m_iPriceQueueExecNumber; }
            set { m_iPriceQueueExecNumber = value; }
        }

        public int IXmlPriceKeyWordUpdateNumber
        {
            get { return m_iXmlPriceKeyWordUpdateNumber; }
            set { m_iXmlPriceKeyWordUpdateNumber = value; }
        }

        public int IXmlKeyWordUpdateNumber
        {
            get { return m_iXmlKeyWordUpdateNumber; }
            set { m_iXmlKeyWordUpdateNumber = value; }
        }

        public int IXmlIsUpdateKeyWord
        {
            get { return m_iXmlIsUpdateKeyWord; }
            set { m_iXmlIsUpdateKeyWord = value; }
        }

        public int IAjaxIsUpdateKeyWord
        {
            get { return m_iAjaxIsUpdateKeyWord; }
            set { m_iAjaxIsUpdateKeyWord = value; }
        }

        public int IAjaxPriceUpdateSendToRankQueueTime
        {
            get { return m_iAjaxPriceUpdateSendToRankQueueTime; }
            set { m_iAjaxPriceUpdateSendToRankQueueTime = value; }
        }

        public int IXmlPriceUpdateSendToRankQueueTime
        {
            get { return m_iXmlPriceUpdateSendToRankQueueTime; }
            set { m_iXmlPriceUpdateSendToRankQueueTime = value; }
        }

        public int ILog
        {
            get { return m_iLog; }
            set { m_iLog = value; }
        }

        public int IRank
        {
            get { return m_iRank; }
            set { m_iRank = value; }
        }

        public int IPrice
        {
            get { return m_iPrice; }
            set { m_iPrice = value; }
        }

        public int IMain
        {
            get { return m_iMain; }
            set { m_iMain = value; }
        }

        public int IExcept
        {
            get { return m_iExcept; }
            set { m_iExcept = value; }
        }


        /// <summary>
        /// Full path of main.xml, set once in the constructor; LoadConfig reads from it on every
        /// call, so calling it again picks up edits to the file.
        /// </summary>
        string m_path = "";

        /// <summary>
        /// Private, so instances come only from GetInstance.
        /// </summary>
        XmlConfigHelper()
        {
            m_path = Application.StartupPath + @"\" + XML_FILE_NAME;
        }

        /// <summary>
        /// Creates the instance on first use without locking and returns the same object
        /// afterwards. It does not read the file; LoadConfig has to be called separately.
        /// </summary>
        public static XmlConfigHelper GetInstance()
        {
            if (m_xmlHelper == null)
            {
                m_xmlHelper = new XmlConfigHelper();
            }
            return m_xmlHelper;
        }

        /// <summary>
        /// 写日志：only while the log setting is 1.
        /// </summary>
        public void WriteLog(string source, string message)
        {
            if (m_iLog == 1)
            {
                LogHelper.Write(source, message);
            }
        }

        /// <summary>
        /// Each call builds a new pool. With the defaults, main allows up to 10 workers, and rank
        /// and price up to 2.
        /// </summary>
        public SmartThreadPool.SmartThreadPool CreateMainPool()
        {
            return CreatePool(m_iMain);
        }

        public SmartThreadPool.SmartThreadPool CreateRankPool()
        {
            return CreatePool(m_iRank);
        }

        public SmartThreadPool.SmartThreadPool CreatePricePool()
        {
            return CreatePool(m_iPrice);
        }

        /// <summary>
        /// Every pool keeps at least one worker thread and grows up to maxThreads. A new pool is
        /// returned on each call, so callers never share one through this method.
        /// </summary>
        private SmartThreadPool.SmartThreadPool CreatePool(int maxThreads)
        {
            SmartThreadPool.STPStartInfo stpi = new SmartThreadPool.STPStartInfo();
            stpi.MinWorkerThreads = 1;
            stpi.MaxWorkerThreads = maxThreads;
            return new SmartThreadPool.SmartThreadPool(stpi);
        }

        /// <summary>
        /// Throws if main.xml is missing or is not well-formed XML, before any field changes. With
        /// XmlResolver cleared, the parser does not fetch external DTDs or entities named in the
        /// file.
        /// </summary>
        public void LoadConfig()
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(m_path);
            XmlElement rootEleme = xmldoc.DocumentElement;

            // Each lookup uses a relative ./ path, so only direct children of the root element
            // match; a tag nested deeper is ignored and its default stays. The tags are read
            // independently, so their order in the file does not matter.
            XmlNode logNode = rootEleme.SelectSingleNode(@"./" + XML_NODE_LOG);
            SetNodeText(logNode, ref m_iLog);

            logNode = rootEleme.SelectSingleNode(@"./" + XML_NODE_RANK_POST_TIME);
            SetNodeText(logNode, ref m_iRankPostTime);

            logNode = rootEleme.SelectSingleNode(@"./" + XML_NODE_PRICE_POST_TIME);
            SetNodeText(logNode, ref m_iPricePostTime);

            logNode = rootEleme.SelectSingleNode(@"./" + XML_NODE_KEY_WORD_UPDATE_FAILED_NUMBER);
            SetNodeText(logNode, ref m_iAjaxKeyWordUpdateFailedNumber);

            logNode = rootEleme.SelectSingleNode(@"./" + XML_NODE_XML_KEY_WORD_UPDATE_TIME);
            SetNodeText(logNode, ref m_iXmlKeyWordUpdateTime);

            logNode = rootEleme.SelectSingleNode(@"./" + XML_NODE_AJAX_KEY_WORD_UPDATE_TIME);
            SetNodeText(logNode, ref m_iAjaxKeyWordUpdateTime);

            logNode = rootEleme.SelectSingleNode(@"./" + XML_NODE_XML_PRICE_UPDATE_TIME);
            SetNodeText(logNode, ref m_iXmlPriceUpdateTime);

            logNode = rootEleme.SelectSingleNode(@"./" + XML_NODE_AJAX_PRICE_UPDATE_TIME);
            SetNodeText(logNode, ref m_iAjaxPriceUpdateTime);

            logNode = rootEleme.SelectSingleNode(@"./" + XML_NODE_XML_UI_UPDATE_TIME);
            SetNodeText(logNode, ref m_iXmlUIUpdateTime);

            logNode = rootEleme.SelectSingleNode(@"./" + XML_NODE_AJAX_UI_UPDATE_TIME);
            SetNodeText(logNode, ref m_iAjaxUIUpdateTime);

            logNode = rootEleme.SelectSingleNode(@"./" + XML_NODE_XML_SENDTO_RANKQUEUE_TIME);
            SetNodeText(logNode, ref m_iXmlSendToRankQueueTime);

            logNode = rootEleme.SelectSingleNode(@"./" + XML_NODE_AJAX_SENDTO_RANKQUEUE_TIME);
            SetNodeText(logNode, ref m_iAjaxSendToRankQueueTime);

            logNode = rootEleme.SelectSingleNode(@"./" + XML_NODE_XML_PRICE_UPDATE_SENDTO_RANK_TIME);
            SetNodeText(logNode, ref m_iXmlPriceUpdateSendToRankQueueTime);

            logNode = rootEleme.SelectSingleNode(@"./" + XML_NODE_AJAX_PRICE_UPDATE_SENDTO_RANK_TIME);
            SetNodeText(logNode, ref m_iAjaxPriceUpdateSendToRankQueueTime);

            logNode = rootEleme.SelectSingleNode(@"./" + XML_NODE_XML_IS_KEY_WORD_UPDATE);
            SetNodeText(logNode, ref m_iXmlIsUpdateKeyWord);

            logNode = rootEleme.SelectSingleNode(@"./" + XML_NODE_AJAX_IS_KEY_WORD_UPDATE);
            SetNodeText(logNode, ref m_iAjaxIsUpdateKeyWord);

            logNode = rootEleme.SelectSingleNode(@"./" + XML_NODE_XML_PRICE_KEY_WORD_UPDATE_NUMBER);
            SetNodeText(logNode, ref m_iXmlPriceKeyWordUpdateNumber);

            logNode = rootEleme.SelectSingleNode(@"./" + XML_NODE_XML_KEY_WORD_UPDATE_NUMBER);
            SetNodeText(logNode, ref m_iXmlKeyWordUpdateNumber);

            logNode = rootEleme.SelectSingleNode(@"./" + XML_NODE_SENDTO_RANKQUEUE_RATE);
            SetNodeText(logNode, ref m_iSendToRankRate);

            logNode = rootEleme.SelectSingleNode(@"./" + XML_NODE_PRICE_QUEUE_EXEC_NUMBER);
            SetNodeText(logNode, ref m_iPriceQueueExecNumber);


            logNode = rootEleme.SelectSingleNode(@"./" + XML_NODE_EXCEPT);
            SetNodeText(logNode, ref m_iExcept);

            // These three set the pool limits, e.g. <rank>4</rank> makes CreateRankPool build
            // pools with up to 4 workers. Pools created before this call keep their old limit.
            logNode = rootEleme.SelectSingleNode(@"./" + XML_NODE_RANK);
            SetNodeText(logNode, ref m_iRank);

            logNode = rootEleme.SelectSingleNode(@"./" + XML_NODE_PRICE);
            SetNodeText(logNode, ref m_iPrice);

            logNode = rootEleme.SelectSingleNode(@"./" + XML_NODE_MAIN);
            SetNodeText(logNode, ref m_iMain);
        }

        /// <summary>
        /// Leaves iValue untouched when the tag is absent or its text is empty, so the default
        /// survives. Otherwise the text goes through int.Parse, which accepts surrounding spaces ("
        /// 5 " gives 5). Text such as "1.5", "abc" or only spaces throws FormatException and ends
        /// LoadConfig there, with the tags already read applied and the rest still at their
        /// defaults.
        /// </summary>
        private void SetNodeText(XmlNode node, ref int iValue)
        {
            if (node != null && node.InnerText != "")
            {
                iValue = int.Parse(node.InnerText);
            }
        }
    }
}
