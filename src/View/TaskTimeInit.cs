/*
 * Keeps two per-task in-memory lists in step with stored settings: TaskTimeInfo entries loaded
 * through DBHelper, each with its own one-second WinForms timer whose Tick goes to a UCGrid, and
 * PriceAdjustSetting entries read from a per-account XML file. Both lists are keyed by TaskName
 * and follow the same pattern: insert replaces any entry with the same name or appends, remove
 * deletes by name, and update renames in place. UpdatePriceAdjustInfo writes a setting back to the
 * same XML file that InsertPriceAdjustInfoList reads. Paired converters such as GetSpeed and
 * UGetSpeed turn the stored Chinese labels into indexes and back. Adlive drives three DevExpress
 * toolbar combo boxes for local mode, region and terminal, and raises events when the region or
 * terminal changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TelteTor.Model;
using TelteTor.SystemSetting;
using TelteTor.UserControl;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using TelteTor.DataAccess;
using TelteTor.Login;

namespace TelteTor.View
{
    /// <summary>
    /// Stateless static helpers; every list they change is owned by the caller and passed in on
    /// each call.
    /// </summary>
    internal class TaskTimeInit
    {
        #region 任务设置列表TaskTimeinfo
        /// <summary>
        /// Loads the task's timing record by name, resets its run state, attaches a fresh timer and
        /// upserts it into the list by TaskName. Any exception, such as a failed lookup or an
        /// ucgrid that is not a UCGrid, is caught and dropped. Because the list is touched only
        /// after all of that succeeds, a failure leaves the list as it was.
        /// </summary>
        public static void InsertTaskTimeInfoList(List<TaskTimeInfo> tasktimeinfoList, string taskindex,
            string taskname, object ucgrid)
        {
            try
            {
                // GetTaskTimeInfoByTaskName supplies the stored fields; a null result makes the
                // next line throw, and the empty catch below absorbs that.
                TaskTimeInfo ttimeinfo = DBHelper.GetTaskTimeInfoByTaskName(taskname);

                // LastTime at DateTime.MinValue, IsDoing false and CurCount zero put the task back
                // into a never-run state, whatever the database held.
                ttimeinfo.LastTime = DateTime.MinValue;
                ttimeinfo.IsDoing = false;
                ttimeinfo.CurCount = 0;
                // Each entry gets its own timer, so the shared Tick handler can only tell tasks
                // apart through Tag, which is set to the task name below.
                ttimeinfo.CurrTimer = new Timer();
                ttimeinfo.CurrTimer.Tick += new System.EventHandler(((UCGrid)ucgrid).timerPrice_Tick);
                ttimeinfo.CurrTimer.Interval = 1000;
                // Start followed by Enabled = false leaves the timer created and wired but
                // stopped; timerPrice_Tick fires only after something enables it again, and then
                // once per 1000 ms.
                ttimeinfo.CurrTimer.Start();
                ttimeinfo.CurrTimer.Enabled = false;
                ttimeinfo.CurrTimer.Tag = taskname;

                if (tasktimeinfoList == null)
                {
                    tasktimeinfoList = new List<TaskTimeInfo>();
                }
                if (tasktimeinfoList.Count == 0)
                {
                    tasktimeinfoList.Add(ttimeinfo);
                }
                else
                {
                    // The loop has no break, so if the list already holds several entries with
                    // this name, every one of them is replaced by the same new object; with no
                    // match the new entry is appended at the end.
                    bool Exist=false;
                    for (int i = 0; i < tasktimeinfoList.Count; i++)
                    {
                        if (tasktimeinfoList[i].TaskName == ttimeinfo.TaskName)
                        {
                            tasktimeinfoList[i] = ttimeinfo;
                            Exist = true;
                        }
                    }
                    if (!Exist)
                    {
                        tasktimeinfoList.Add(ttimeinfo);
                    }
                }
            }
            catch (Exception )
            {
            }
        }
        /// <summary>
        /// Stops, disposes and drops every entry whose TaskName matches; a name not in the list
        /// changes nothing. Exceptions go back to the caller.
        /// </summary>
        public static void RemoveTaskTimeInfoList(List<TaskTimeInfo> tasktimeinfoList, string taskname)
        {
            try
            {
                if (tasktimeinfoList == null)
                {
                    tasktimeinfoList = new List<TaskTimeInfo>();
                }
                if (tasktimeinfoList.Count != 0)
                {
                    // Walking from the end keeps the indexes still to be checked valid while
                    // entries are removed, so consecutive matches are not skipped.
                    for (int i = tasktimeinfoList.Count - 1; i >= 0; i--)
                    {
                        if (tasktimeinfoList[i].TaskName == taskname)
                        {
                            // The timer is stopped and disposed before its entry leaves the list,
                            // so its Tick handler no longer fires for a removed task.
                            tasktimeinfoList[i].CurrTimer.Stop();
                            tasktimeinfoList[i].CurrTimer.Dispose();
                            tasktimeinfoList.Remove(tasktimeinfoList[i]);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        /// <summary>
        /// Renames every entry carrying the old name. TaskTimeInfo entries are changed in place, so
        /// other references to the same objects also see the new name.
        /// </summary>
        public static void UpdateTaskTimeInfoList(List<TaskTimeInfo> tasktimeinfoList, string taskname_old, string taskname_new)
        {
            try
            {
                if (tasktimeinfoList == null)
                {
                    tasktimeinfoList = new List<TaskTimeInfo>();
                }
                if (tasktimeinfoList.Count != 0)
                {
                    for (int i = tasktimeinfoList.Count - 1; i >= 0; i--)
                    {
                        if (tasktimeinfoList[i].TaskName == taskname_old)
                        {
                            tasktimeinfoList[i].TaskName = taskname_new;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        /// <summary>
        /// Returns true only when DBHelper.UpdateTaskTimeInfo reports a count above zero; zero or a
        /// negative result gives false. Exceptions from that call are not caught here.
        /// </summary>
        public static bool UpdateTaskTimeInfo(TaskTimeInfo m_taskTimeinfo)
        {
            if (DBHelper.UpdateTaskTimeInfo(m_taskTimeinfo) > 0)
            {
                return true;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// 读取本地sogouweb采集账户下的设置 2014.2.19
        /// </summary>
        /// <param name="taskname">任务名</param>
        public static void InsertPriceAdjustInfoList(List<PriceAdjustSetting> priceadjustinfoList, string taskindex,
            string taskname, object ucgrid, LoginItem m_loginitem)
        {
            // Any failure, including a key missing from one of the XML sections, is logged through
            // LogHelper and swallowed. The list is updated only at the end, so after a failure it
            // is left as it was.
            try
            {
                #region 根据任务名称，获取XML配置

                string objtmpPathxml;
                Dictionary<string, string> dicNodePrice = new Dictionary<string, string>();
                Dictionary<string, string> dicNodeLeft = new Dictionary<string, string>();
                Dictionary<string, string> dicNodeRight = new Dictionary<string, string>();
                Dictionary<string, string> dicNodeOthers = new Dictionary<string, string>();

                string llname = string.Empty;
                if (m_loginitem.LoginName.Contains("@"))
                {
                    llname = m_loginitem.LoginName.Split('@')[0];
                }
                else
                {
                    llname = m_loginitem.LoginName;
                }
                string userroot = string.Format(@"\{0}\{1}", "Account",llname);

                // IsXML picks between the ConfigXML and ConfigAjaxXML file families.
                // UpdatePriceAdjustInfo builds the path by the same rules, so reading and writing
                // reach the same file.
                if (m_loginitem.IsXML)
                {
                    objtmpPathxml = Application.StartupPath + userroot + @"\ConfigXML\ConfigXML" + taskindex.ToString() + ".xml";
                }
                else
                {
                    objtmpPathxml = Application.StartupPath + userroot + @"\ConfigXML\ConfigAjaxXML" + taskindex.ToString() + ".xml";
                }
                // If the file cannot be loaded, this object is stored with only TaskIndex and
                // TaskName set and every other field at PriceAdjustSetting's own defaults.
                PriceAdjustSetting m_priceadjustinfo = new PriceAdjustSetting();
                m_priceadjustinfo.TaskIndex = taskindex;
                m_priceadjustinfo.TaskName = taskname;

                if (Helper.XMLProcess.XMLLoad(objtmpPathxml) != null)
                {
                    // GetConfigNode fills four dictionaries, one per section: price adjustment,
                    // left rank, right rank and others. Indexing them throws when a key is absent,
                    // which ends the method through the outer catch.
                    Helper.XMLProcess.GetConfigNode(objtmpPathxml, ref dicNodePrice, ref dicNodeLeft, ref dicNodeRight, ref dicNodeOthers);
                    //价格调整
                    m_priceadjustinfo.Region = dicNodePrice["地域"];
                    // An empty region falls back to "当前地域", the single region Adlive offers when
                    // local mode is "启用".
                    if (m_priceadjustinfo.Region == "")
                            m_priceadjustinfo.Region = "当前地域";
                    m_priceadjustinfo.Speed = GetSpeed(dicNodePrice["速度"]);
                    // Only the exact label "启用" turns re-check on, while local mode on the line
                    // below counts as on for anything other than "禁用", including an empty value.
                    m_priceadjustinfo.Check = dicNodePrice["复查"] == "启用" ? true : false;
                    m_priceadjustinfo.Promotion = dicNodePrice["推广设备"];
                    // "计算机" is the one terminal Adlive offers when local mode is on.
                    if (m_priceadjustinfo.Promotion == "")
                        m_priceadjustinfo.Promotion = "计算机";
                    m_priceadjustinfo.IsLocal = dicNodePrice["本地模式"] == "禁用" ? false : true;
                    //左侧排名
                    m_priceadjustinfo.IAfterOver_L = GetIAfterOver(dicNodeLeft["超过则"]);//固定
                    // Bid limits are kept as strings; an empty limit becomes "0.0".
                    m_priceadjustinfo.IHighestBid_L = dicNodeLeft["限价"];
                    if (m_priceadjustinfo.IHighestBid_L == "")
                        m_priceadjustinfo.IHighestBid_L = "0.0";
                    // Rank labels become 1 to 8, and "忽略" or any unknown text gives 0.
                    m_priceadjustinfo.IRank_L = GetIRank(dicNodeLeft["左侧"]);//固定
                    //右侧排名
                    m_priceadjustinfo.IAfterOver_R = GetIAfterOver(dicNodeRight["超过则"]);//固定
                    m_priceadjustinfo.IHighestBid_R = dicNodeRight["限价"];
                    if (m_priceadjustinfo.IHighestBid_R == "")
                        m_priceadjustinfo.IHighestBid_R = "0.0";
                    m_priceadjustinfo.IRank_R = GetIRank(dicNodeRight["右侧"]);//固定
                    //其他
                    try
                    {
                        // float.Parse uses the current culture, as does the float ToString that
                        // UpdatePriceAdjustInfo writes with. Empty or unparsable text gives 0.5
                        // here.
                        m_priceadjustinfo.InflatedValue = float.Parse(dicNodeOthers["虚高值"]);
                    }
                    catch
                    {
                        m_priceadjustinfo.InflatedValue = 0.5f;
                    }
                    // The floor-price switch follows the same rule as local mode: anything but
                    // "禁用" enables it.
                    m_priceadjustinfo.UseFloorPrice = dicNodeOthers["最低限价设置"] == "禁用" ? false : true;
                    try
                    {
                        // A floor price that fails to parse becomes 0.
                        m_priceadjustinfo.FloorPrice = float.Parse(dicNodeOthers["限价值"]);
                    }
                    catch
                    {
                        m_priceadjustinfo.FloorPrice = 0;
                    }
                    m_priceadjustinfo.SkipRankSetting = dicNodeOthers["跳过排名设置"];
                    // An empty skip-rank setting is treated as "禁用".
                    if (m_priceadjustinfo.SkipRankSetting == "")
                        m_priceadjustinfo.SkipRankSetting = "禁用";
                }
                #endregion

                #region 将读取到的配置加入静态PriceAdjust列表
                if (priceadjustinfoList == null)
                {
                    priceadjustinfoList = new List<PriceAdjustSetting>();
                }
                // This is the same upsert as in InsertTaskTimeInfoList: every entry with this
                // TaskName is replaced by the new object, and if none matches the setting is
                // appended.
                if (priceadjustinfoList.Count == 0)
                {
                    priceadjustinfoList.Add(m_priceadjustinfo);
                }
                else
                {
                    bool exists = false;
                    for (int i = 0; i < priceadjustinfoList.Count; i++)
                    {
                        if (priceadjustinfoList[i].TaskName == m_priceadjustinfo.TaskName)
                        {
                            priceadjustinfoList[i] = m_priceadjustinfo;
                            exists = true;
                        }
                    }
                    if (!exists)
                    {
                        priceadjustinfoList.Add(m_priceadjustinfo);
                    }
                }
                #endregion
            }
            catch (Exception exp)
            {
                Helper.LogHelper.Write("Exception", exp.ToString());
            }
        }

        /// <summary>
        ///  界面默认控件值
        /// </summary>
        public static void SetControlConfigValue(PriceAdjustSetting m_priceadjustinfo)
        {
        }
        /// <summary>
        /// Removes every setting with the given TaskName, walking backwards so removals do not
        /// disturb the indexes still to visit. There are no timers to release here, and exceptions
        /// go back to the caller.
        /// </summary>
        public static void RemovePriceAdjustInfoList(List<PriceAdjustSetting> priceadjustinfoList, string taskname)
        {
            try
            {
                if (priceadjustinfoList == null)
                {
                    priceadjustinfoList = new List<PriceAdjustSetting>();
                }
                if (priceadjustinfoList.Count != 0)
                {
                    for (int i = priceadjustinfoList.Count - 1; i >= 0; i--)
                    {
                        if (priceadjustinfoList[i].TaskName == taskname)
                        {
                            priceadjustinfoList.Remove(priceadjustinfoList[i]);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        /// <summary>
        /// Renames matching settings in place. The XML file name is built from TaskIndex, not
        /// TaskName, so the stored file is not renamed.
        /// </summary>
        public static void UpdatePriceAdjustInfoList(List<PriceAdjustSetting> priceadjustinfoList, string taskname_old, string taskname_new)
        {
            try
            {
                if (priceadjustinfoList == null)
                {
                    priceadjustinfoList = new List<PriceAdjustSetting>();
                }
                if (priceadjustinfoList.Count != 0)
                {
                    for (int i = priceadjustinfoList.Count - 1; i >= 0; i--)
                    {
                        if (priceadjustinfoList[i].TaskName == taskname_old)
                        {
                            priceadjustinfoList[i].TaskName = taskname_new;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        /// <summary>
        /// Writes a setting to the same per-account XML file that InsertPriceAdjustInfoList reads,
        /// turning indexes and booleans back into the labels that method expects. Exceptions, IO
        /// failures included, go back to the caller.
        /// </summary>
        public static void UpdatePriceAdjustInfo(PriceAdjustSetting m_priceadjustinfo, LoginItem m_loginitem)
        {
            try
            {
                #region XML配置节点

                Dictionary<string, string> dicNodePrice = new Dictionary<string, string>();
                Dictionary<string, string> dicNodeLeft = new Dictionary<string, string>();
                Dictionary<string, string> dicNodeRight = new Dictionary<string, string>();
                Dictionary<string, string> dicNodeOthers = new Dictionary<string, string>();

                string llname = string.Empty;
                if (m_loginitem.LoginName.Contains("@"))
                {
                    llname = m_loginitem.LoginName.Split('@')[0];
                }
                else
                {
                    llname = m_loginitem.LoginName;
                }
                string userroot = string.Format(@"\{0}\{1}", "Account", llname);

                string xmlpath;

                if (m_loginitem.IsXML)
                {
                    xmlpath = Application.StartupPath + userroot + @"\ConfigXML\ConfigXML" + m_priceadjustinfo.TaskIndex.ToString() + ".xml";
                }
                else
                {
                    xmlpath = Application.StartupPath + userroot + @"\ConfigXML\ConfigAjaxXML" + m_priceadjustinfo.TaskIndex.ToString() + ".xml";
                }

                //首先判读xml文件是否存在，如果不存在，先创建XML目录
                System.IO.FileInfo TargetFile = new System.IO.FileInfo(xmlpath);
                // The ConfigXML folder is created first when missing, so GenerateXMLConfigFile has
                // a directory to write into.
                if (!TargetFile.Directory.Exists)
                    TargetFile.Directory.Create();
                //价格调整
                dicNodePrice.Add("地域", m_priceadjustinfo.Region);
                // Speed 2 is written as "快速", and GetSpeed turns it back into 2. An out-of-range
                // speed such as 7 is written as "普通" and reads back as 0.
                dicNodePrice.Add("速度", UGetSpeed(m_priceadjustinfo.Speed));
                // Booleans are stored as "启用" or "禁用", the two labels the reader tests for.
                dicNodePrice.Add("复查", m_priceadjustinfo.Check ? "启用":"禁用");
                dicNodePrice.Add("推广设备", m_priceadjustinfo.Promotion);
                dicNodePrice.Add("本地模式", m_priceadjustinfo.IsLocal ? "启用" : "禁用");
                //左侧排名
                dicNodeLeft.Add("超过则", UGetIAfterOver(m_priceadjustinfo.IAfterOver_L));
                dicNodeLeft.Add("限价", m_priceadjustinfo.IHighestBid_L);
                dicNodeLeft.Add("左侧", UGetIRank(m_priceadjustinfo.IRank_L));
                //右侧排名
                dicNodeRight.Add("超过则", UGetIAfterOver(m_priceadjustinfo.IAfterOver_R));
                dicNodeRight.Add("限价", m_priceadjustinfo.IHighestBid_R);
                dicNodeRight.Add("右侧", UGetIRank(m_priceadjustinfo.IRank_R));
                //其他
                dicNodeOthers.Add("虚高值", m_priceadjustinfo.InflatedValue.ToString());
                dicNodeOthers.Add("最低限价设置", m_priceadjustinfo.UseFloorPrice ? "启用" : "禁用");
                dicNodeOthers.Add("限价值", m_priceadjustinfo.FloorPrice.ToString());
                dicNodeOthers.Add("跳过排名设置", m_priceadjustinfo.SkipRankSetting);
                #endregion

                // Every key the reader looks up is present in its section, so a file written here
                // can be read back without a missing-key failure.
                Helper.XMLProcess.GenerateXMLConfigFile(xmlpath, dicNodePrice, dicNodeLeft, dicNodeRight, dicNodeOthers);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        /// <summary>
        /// Maps the over-limit action label to 0 to 3, in the same order UGetIAfterOver uses. Null,
        /// empty or unknown text gives 0, the same as "设为限价内最优排名".
        /// </summary>
        public static int GetIAfterOver(string value)
        {
            int index = 0;
            try
            {
                switch (value)
                {
                    case "设为限价内最优排名":
                        index = 0;
                        break;
                    case "设为最高限价":
                        index = 1;
                        break;
                    case "设为起价":
                        index = 2;
                        break;
                    case "保持关键词原价":
                        index = 3;
                        break;
                }
                return index;
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Inverse of GetIAfterOver: 0 to 3 give the four labels, and any other value gives the
        /// label for 0.
        /// </summary>
        public static string UGetIAfterOver(int value)
        {
            string s = "设为限价内最优排名";
            try
            {
                switch (value)
                {
                    case 0:
                        s = "设为限价内最优排名";
                        break;
                    case 1:
                        s = "设为最高限价";
                        break;
                    case 2:
                        s = "设为起价";
                        break;
                    case 3:
                        s = "保持关键词原价";
                        break;
                }
                return s;
            }
            catch
            {
                return "设为限价内最优排名";
            }
        }
        /// <summary>
        /// "第一" to "第八" give 1 to 8, while "忽略" and any unmatched text, null included, give 0. A
        /// misspelled rank therefore reads back as ignored.
        /// </summary>
        public static int GetIRank(string value)
        {
            int index = 0;
            try
            {
                switch (value)
                {
                    case "第一":
                        index = 1;
                        break;
                    case "第二":
                        index = 2;
                        break;
                    case "第三":
                        index = 3;
                        break;
                    case "第四":
                        index = 4;
                        break;
                    case "第五":
                        index = 5;
                        break;
                    case "第六":
                        index = 6;
                        break;
                    case "第七":
                        index = 7;
                        break;
                    case "第八":
                        index = 8;
                        break;
                    case "忽略":
                        index = 0;
                        break;
                }
                return index;
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Inverse of GetIRank. Values outside 0 to 8 give "忽略".
        /// </summary>
        public static string UGetIRank(int value)
        {
            string s = "忽略";
            try
            {
                switch (value)
                {
                    case 1:
                        s = "第一";
                        break;
                    case 2:
                        s = "第二";
                        break;
                    case 3:
                        s = "第三";
                        break;
                    case 4:
                        s = "第四";
                        break;
                    case 5:
                        s = "第五";
                        break;
                    case 6:
                        s = "第六";
                        break;
                    case 7:
                        s = "第七";
                        break;
                    case 8:
                        s = "第八";
                        break;
                    case 0:
                        s = "忽略";
                        break;
                }
                return s;
            }
            catch
            {
                return "忽略";
            }
        }
        /// <summary>
        /// Speed labels map to 0 to 3, in the same order as UGetSpeed. Unknown text gives 0, the
        /// index of "普通".
        /// </summary>
        public static int GetSpeed(string value)
        {
            int index = 0;
            try
            {
                switch (value)
                {
                    case "普通":
                        index = 0;
                        break;
                    case "标准":
                        index = 1;
                        break;
                    case "快速":
                        index = 2;
                        break;
                    case "异地":
                        index = 3;
                        break;
                }
                return index;
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Any value other than 0 to 3 falls back to "普通", so the stored label always reads back to
        /// a valid speed.
        /// </summary>
        public static string UGetSpeed(int value)
        {
            string s = "普通";
            try
            {
                switch (value)
                {
                    case 0:
                        s = "普通";
                        break;
                    case 1:
                        s = "标准";
                        break;
                    case 2:
                        s = "快速";
                        break;
                    case 3:
                        s = "异地";
                        break;
                }
                return s;
            }
            catch
            {
                return "普通";
            }
        }
   }

    /// <summary>
    /// Keeps three toolbar combo boxes consistent: changing local mode rebuilds the region and
    /// terminal choices, and region or terminal changes are passed on to subscribers as trimmed
    /// text. It also holds two lookup tables that map region names to an address and to a code
    /// string. Both tables are filled with the same 32 region names.
    /// </summary>
    public class Adlive
    {
        private BarEditItem BarItem_LocalMode = null;
        private BarEditItem BarItem_Areas = null;
        private BarEditItem BarItem_AdliveMode = null;
        //自定义事件SelectAreaChanged;
        public delegate void SelectAreaChanged(string val);
        /// <summary>
        /// Raised with the trimmed region text after the region combo changes; when nothing is
        /// subscribed, the change is ignored.
        /// </summary>
        public event SelectAreaChanged SelectAreaChanged_Event;

        public delegate void SelectAdliveModeChanged(string val);
        /// <summary>
        /// Raised with the trimmed terminal text after the terminal combo changes, under the same
        /// no-subscriber rule.
        /// </summary>
        public event SelectAdliveModeChanged SelectAdliveModeChanged_Event;


        /// <summary>
        /// Maps a region name to an address for GetIPByArea; its keys also become the region
        /// choices when local mode is off.
        /// </summary>
        private Dictionary<string, string> dicArea2ip = new Dictionary<string, string>();
        /// <summary>
        /// Maps a region name to a code string for GetCodeByArea, using the same names as
        /// dicArea2ip.
        /// </summary>
        private Dictionary<string, string> dicArea2code = new Dictionary<string, string>();

        /// <summary>
        /// All three items must carry a RepositoryItemComboBox editor, because the "as" casts here
        /// and in SetAreas give null otherwise and the next member access throws. The region list
        /// is not filled here; it is first built when the local-mode value changes.
        /// </summary>
        public Adlive(BarEditItem localMode, BarEditItem areas, BarEditItem adliveMode)
        {
            this.BarItem_LocalMode = localMode;
            this.BarItem_Areas = areas;
            this.BarItem_AdliveMode = adliveMode;

            var rep_LocalMode = this.BarItem_LocalMode.Edit as RepositoryItemComboBox;
            // "禁用" is added only when missing, so a second Adlive over the same editor does not
            // add it twice.
            if (!rep_LocalMode.Items.Contains("禁用"))
            {
                rep_LocalMode.Items.AddRange(new string[] { "禁用" });
            }

            // The tables are filled before the handlers are bound, so SetAreas, reached from the
            // local-mode handler, always finds the region names.
            SetDicIP();
            SetDicCode();
            BindEvents();
        }

        #region 基础数据
        #region 绑定控件令
        /// <summary>
        /// 本地/异地
        /// </summary>
        private void BarItem_LocalMode_EditValueChanged(object sender, EventArgs e)
        {
            // Only "启用" counts as local mode; "禁用" or any other text shows the full region list.
            // EditValue must not be null here, since ToString is called on it.
            SetAreas(this.BarItem_LocalMode.EditValue.ToString().Trim() == "启用");
        }

        /// <summary>
        /// 地域
        /// </summary>
        private void BarItem_Areas_EditValueChanged(object sender, EventArgs e)
        {
            // As with local mode, a null EditValue would throw here before any subscriber is
            // reached.
            string val = this.BarItem_Areas.EditValue.ToString().Trim();
            if (SelectAreaChanged_Event != null)
            {
                SelectAreaChanged_Event(val);
            }
        }

        /// <summary>
        /// 终端
        /// </summary>
        private void BarItem_AdliveMode_EditValueChanged(object sender, EventArgs e)
        {
            string val = this.BarItem_AdliveMode.EditValue.ToString().Trim();
            if (SelectAdliveModeChanged_Event != null)
            {
                SelectAdliveModeChanged_Event(val);
            }
        }
        #endregion

        /// <summary>
        /// 设置dic_IP
        /// </summary>
        private void SetDicIP()
        {
            dicArea2ip.Clear();
            dicArea2ip.Add("北京", "203.0.113.1");
            dicArea2ip.Add("上海", "203.0.113.2");
            dicArea2ip.Add("天津", "203.0.113.3");
            dicArea2ip.Add("重庆", "203.0.113.4");
            dicArea2ip.Add("安徽", "203.0.113.5");
            dicArea2ip.Add("福建", "203.0.113.6");
            dicArea2ip.Add("甘肃", "203.0.113.7");
            dicArea2ip.Add("广东", "203.0.113.8");
            dicArea2ip.Add("广西", "203.0.113.9");
            dicArea2ip.Add("贵州", "203.0.113.10");
            dicArea2ip.Add("海南", "203.0.113.11");
            dicArea2ip.Add("河北", "203.0.113.12");
            dicArea2ip.Add("河南", "203.0.113.13");
            dicArea2ip.Add("黑龙江", "203.0.113.14");
            dicArea2ip.Add("湖北", "203.0.113.15");
            dicArea2ip.Add("湖南", "203.0.113.16");
            dicArea2ip.Add("吉林", "203.0.113.17");
            dicArea2ip.Add("江苏", "203.0.113.18");
            dicArea2ip.Add("江西", "203.0.113.19");
            dicArea2ip.Add("辽宁", "203.0.113.20");
            dicArea2ip.Add("内蒙古", "203.0.113.21");
            dicArea2ip.Add("宁夏", "203.0.113.22");
            dicArea2ip.Add("青海", "203.0.113.23");
            dicArea2ip.Add("山东", "203.0.113.24");
            dicArea2ip.Add("山西", "203.0.113.25");
            dicArea2ip.Add("陕西", "203.0.113.26");
            dicArea2ip.Add("四川", "203.0.113.27");
            dicArea2ip.Add("西藏", "203.0.113.28");
            dicArea2ip.Add("新疆", "203.0.113.29");
            dicArea2ip.Add("云南", "203.0.113.30");
            dicArea2ip.Add("浙江", "203.0.113.31");
            dicArea2ip.Add("港澳台其它", "203.0.113.32");
        }

        /// <summary>
        /// 设置dic_code
        /// </summary>
        private void SetDicCode()
        {
            dicArea2code.Clear();
            dicArea2code.Add("北京", "0100000000000000000000000000000000");
            dicArea2code.Add("上海", "0010000000000000000000000000000000");
            dicArea2code.Add("天津", "0001000000000000000000000000000000");
            dicArea2code.Add("重庆", "0000100000000000000000000000000000");
            dicArea2code.Add("安徽", "0000010000000000000000000000000000");
            dicArea2code.Add("福建", "0000001000000000000000000000000000");
            dicArea2code.Add("甘肃", "0000000100000000000000000000000000");
            dicArea2code.Add("广东", "0000000010000000000000000000000000");
            dicArea2code.Add("广西", "0000000001000000000000000000000000");
            dicArea2code.Add("贵州", "0000000000100000000000000000000000");
            dicArea2code.Add("海南", "0000000000010000000000000000000000");
            dicArea2code.Add("河北", "0000000000001000000000000000000000");
            dicArea2code.Add("河南", "0000000000000100000000000000000000");
            dicArea2code.Add("黑龙江", "0000000000000010000000000000000000");
            dicArea2code.Add("湖北", "0000000000000001000000000000000000");
            dicArea2code.Add("湖南", "0000000000000000100000000000000000");
            dicArea2code.Add("吉林", "0000000000000000010000000000000000");
            dicArea2code.Add("江苏", "0000000000000000001000000000000000");
            dicArea2code.Add("江西", "0000000000000000000100000000000000");
            dicArea2code.Add("辽宁", "0000000000000000000010000000000000");
            dicArea2code.Add("内蒙古", "0000000000000000000001000000000000");
            dicArea2code.Add("宁夏", "0000000000000000000000100000000000");
            dicArea2code.Add("青海", "0000000000000000000000010000000000");
            dicArea2code.Add("山东", "0000000000000000000000001000000000");
            dicArea2code.Add("山西", "0000000000000000000000000100000000");
            dicArea2code.Add("陕西", "0000000000000000000000000010000000");
            dicArea2code.Add("四川", "0000000000000000000000000001000000");
            dicArea2code.Add("西藏", "0000000000000000000000000000100000");
            dicArea2code.Add("新疆", "0000000000000000000000000000010000");
            dicArea2code.Add("云南", "0000000000000000000000000000001000");
            dicArea2code.Add("浙江", "0000000000000000000000000000000100");
            dicArea2code.Add("港澳台其它", "0000000000000000000000000000000001");
        }

        /// <summary>
        /// 下拉框绑定事件
        /// </summary>
        private void BindEvents()
        {
            BarItem_LocalMode.EditValueChanged += new EventHandler(BarItem_LocalMode_EditValueChanged);
            BarItem_Areas.EditValueChanged += new EventHandler(BarItem_Areas_EditValueChanged);
            BarItem_AdliveMode.EditValueChanged += new EventHandler(BarItem_AdliveMode_EditValueChanged);
        }

        /// <summary>
        /// With reset true (local mode), the region and terminal combos shrink to the single
        /// choices "当前地域" and "计算机". Otherwise they get every region name from dicArea2ip with the
        /// first key selected, plus both terminal choices with "计算机" selected.
        /// </summary>
        private void SetAreas(bool reset)
        {
            var rep_Areas = this.BarItem_Areas.Edit as RepositoryItemComboBox;
            var rep_AdliveMode = this.BarItem_AdliveMode.Edit as RepositoryItemComboBox;
            if (reset)
            {
                rep_Areas.Items.Clear();
                rep_Areas.Items.AddRange(new string[] { "当前地域" });
                this.BarItem_Areas.EditValue = "当前地域";

                rep_AdliveMode.Items.Clear();
                rep_AdliveMode.Items.AddRange(new string[] { "计算机" });
                this.BarItem_AdliveMode.EditValue = "计算机";
            }
            else
            {
                rep_Areas.Items.Clear();
                rep_Areas.Items.AddRange(dicArea2ip.Keys);
                this.BarItem_Areas.EditValue = dicArea2ip.Keys.First();

                rep_AdliveMode.Items.Clear();
                rep_AdliveMode.Items.AddRange(new string[] { "计算机", "移动设备" });
                this.BarItem_AdliveMode.EditValue = "计算机";
            }
        }


        /// <summary>
        /// 获取地域对应的ip
        /// </summary>
        /// <returns></returns>
        public string GetIPByArea(string key)
        {
            // Throws KeyNotFoundException for a name not in the table, for example "当前地域", the
            // region used in local mode. Callers must pass one of the 32 region names.
            return dicArea2ip[key];
        }

        /// <summary>
        /// 获取code
        /// </summary>
        /// <returns></returns>
        public string GetCodeByArea(string key)
        {
            // Uses the same lookup rule as GetIPByArea, against the code table, so an unknown name
            // throws here too.
            return dicArea2code[key];
        }
        #endregion
    }
}
