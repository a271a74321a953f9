/*
 * Shows an account's two timestamps in a small dialog. Loading the form opens a SyrerexServerLogin
 * connection, hooks MessageRecvHandler to its read-finished event, sends message "5" and queues
 * that login object's query method on the shared thread pool at highest priority. Replies arrive
 * off the UI thread, so the handler re-invokes itself on the UI thread. For a type "6" reply it
 * reads two second counts from the queue, converts each with getTime2 and writes them into the two
 * value labels.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;


using TelteTor.Helper;
using TelteTor.Login;
namespace TelteTor
{
    public partial class AccountValie : DevExpress.XtraEditors.XtraForm
    {
        public static AccountValie frm;
        SmartThreadPool.SmartThreadPool m_threadPool = null;
        LoginItem loginitem = null;

        private delegate void returnresult_delegate(string messageType, Queue<string> deque);
         
        /// <summary>
        /// The thread pool and login item come from the caller and are only stored here; the server
        /// work starts in the Load handler, not in the constructor.
        /// </summary>
        public AccountValie(SmartThreadPool.SmartThreadPool _m_threadPool, LoginItem _loginitem)
        {
            InitializeComponent();
            m_threadPool = _m_threadPool;
            loginitem = _loginitem;
        }
        private void AccountValie_Load(object sender, EventArgs e)
        {
            SyrerexServerLogin ksl = new SyrerexServerLogin(loginitem);
            // The handler is attached before linking and sending, so a reply raised once the
            // request is out already has a subscriber.
            ksl.OnReadDataFinished += new TelteTor.Login.SyrerexServerLogin.ReadSocketDataFinished(MessageRecvHandler);
            ksl.LinkToServer(MessageType.IP_ADDRESS, MessageType.TCP_PORT);
            ksl.SendLoginMessage("5");
            m_threadPool.QueueWorkItem(
               new SmartThreadPool.WorkItemCallback(ksl.SogouQueryInterface),
               null,
               new SmartThreadPool.PostExecuteWorkItemCallback(ksl.SogouQueryFinishInterface), SmartThreadPool.WorkItemPriority.Highest);
        }

        private void MessageRecvHandler(string messageType, Queue<string> deque)
        {
            try
            {
                // Invoke blocks the reading thread until the UI thread has run this same method
                // with the same arguments.
                if (this.InvokeRequired)
                {
                    returnresult_delegate returndelegate = new returnresult_delegate(MessageRecvHandler);
                    this.Invoke(returndelegate,
                                new object[] { messageType, deque });

                }
                else
                {
                    if (messageType == "6")
                    {

                        // The queue is read by position: the first item is skipped and the next
                        // two are parsed as ints; a shorter queue or a non-numeric item throws,
                        // and the catch below logs it.
                        deque.Dequeue();
                        //当前时间cur
                        var curTime = deque.Dequeue();
                        //创建时间create
                        var createtime = deque.Dequeue();

                        lablesTime.Text = getTime2(int.Parse(curTime)).ToString("yyyy-MM-dd HH:mm:ss");
                        lableTime.Text = getTime2(int.Parse(createtime)).ToString("yyyy-MM-dd HH:mm:ss");
                    }
                }
            }
            catch(Exception ex)
            {
                LogHelper.Write("Exception", ex.ToString());
            }
        }



        /// <summary>
        /// Splits t with fixed divisors: t = 90000 gives day 0, hours 90000 / 60000 = 1, minutes
        /// 30000 / 1000 = 30 and seconds 0, so the result is "0:1:30:0".
        /// </summary>
        public string getTime1(int t)
        {
            //天
            int day = t / (1000 * 60 * 24);
            //小时
            int calc = (t - day * 1000 * 60 * 24);
            int hours = calc / (60 * 1000);
            //分钟
            calc = t - day * 1000 * 60 * 24 - hours * 60 * 1000;
            int minutes = calc / 1000;
            //秒
            int seconds = t - day * 1000 * 60 * 24 - hours * 60 * 1000 - minutes * 1000;
            //返回时间格式
            string time = day.ToString() + ":" + hours.ToString() + ":" + minutes.ToString() + ":" + seconds.ToString();
            return time;
        }

        /// <summary>
        /// Returns t seconds after 1970-01-01 08:00:00, so t = 60 gives 08:01:00 that day; any
        /// exception from AddSeconds is logged and the current local time is returned instead.
        /// </summary>
        public DateTime getTime2(int t)
        {
            DateTime dt = DateTime.Parse("1970-1-1 8:00:00");
            try
            {

                return dt.AddSeconds(t);
            }
            catch (Exception ex)
            {
                LogHelper.Write("Exception", ex.ToString());
                return DateTime.Now;
            }
        }
    }
}
