/*
 * Ranks a queue of SimpleInfo keywords on a SmartThreadPool work group. Start stores the queue,
 * picks the table, may queue a keyword sync, then starts a one-second timer. Each tick of
 * VeiwRankInfoByPool moves one item into the group unless the task is aborted or paused, the group
 * is full, or a captcha is active. Each work item, TaskBegin, gets a rank string from GetPaiwei,
 * parses its number and reports the item through SgNotifier. A captcha callback puts its item back
 * in the queue.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using TelteTor.Login;
using TelteTor.Entity;
using SmartThreadPool;
using TelteTor.Helper;
using TelteTor.Business.Http;
using TelteTor.ServiceOperator;


namespace TelteTor.Business
{
	/// <summary>
	/// 多屏查看排名业务逻辑
	/// </summary>
	public class MultiViewRankingBusiness : MultiRankBase
	{
		#region 属性

		/// <summary>
		/// Static, so one lock is shared by every instance; it serializes timer ticks, SetPeriod,
		/// IsComplete and captcha re-enqueueing.
		/// </summary>
		private static readonly object _lock = new object();

		/// <summary>
		/// 当前登陆账号信息
		/// </summary>
		private LoginItem item = null;

		/// <summary>
		/// 计时器
		/// </summary>
		private System.Threading.Timer MainTimer;

		/// <summary>
		/// 待排名队列
		/// </summary>                 
		private Queue queue;

		/// <summary>
		/// SG_Keyword所需要更新的数据
		/// </summary>
		public List<List<long>> IdList;

		/// <summary>
		/// 需要从PC端排名时所需的简单信息
		/// </summary>
		public List<SimpleInfo> ListSimInfo;

		public string TaskName = string.Empty;

		private string sgtable;

		private SogouRankingInterface sogouRanking;

		private bool isRightView;

		private int capacity = 10;

		/// <summary>
		/// While true, no item is dequeued. It is cleared only when item.IsXML is false, five
		/// minutes after checkCodeTimestamp.
		/// </summary>
		private bool hasCheckCode = false;

		/// <summary>
		/// 验证码出现的时间
		/// </summary>
		private DateTime checkCodeTimestamp = DateTime.MinValue;

		public int Count = 0;

		public SogouNotifier SgNotifier;

		#endregion


		public MultiViewRankingBusiness(IWorkItemsGroup group, LoginItem item)
		{
			this.group = group;
			this.item = item;
			sogouRanking = new SogouRankingInterface(item);

		}

		/// <summary>
		/// 线程池是否完成
		/// </summary>
		public override bool IsComplete()
		{
			lock (_lock)
			{
				// Needs Start to have set queue. Returns true only when no work item runs or waits
				// and nothing is left to dequeue.
				return group.IsIdle && queue.Count == 0;
			}
		}

		public override void SetPeriod(int p)
		{
			lock (_lock)
			{
				MainTimer.Change(0, p);
			}
		}

		public void Start(Queue queue, string tagIndex)
		{
			this.queue = queue;
			// Tag index "1" maps to SG_MyFile; any other value is appended, e.g. "3" gives
			// SG_MyFile_3.
			sgtable = tagIndex == "1" ? "SG_MyFile" : string.Format("SG_MyFile_{0}", tagIndex);
			// Sync work is queued before the timer starts, so it is ahead of the first rank item.
			// XML mode syncs by id batches; otherwise it syncs per ListSimInfo entry.
			if (!isRightView && item.IsXML)
			{
				//批量更新数据
				group.QueueWorkItem(() =>
				   {
					   BatchUpdateData();
				   });
			}
			if (!isRightView && !item.IsXML)
			{
				group.QueueWorkItem(() =>
				{
					GetKeywordByJson(ListSimInfo);
				});
			}
			MainTimer = new System.Threading.Timer(new TimerCallback(VeiwRankInfoByPool), null, 0, 1000);
		}

		public override void Cancel()
		{
			MainTimer.Dispose();
			group.Cancel();
		}

		public void VeiwRankInfoByPool(object obj)
		{
			lock (_lock)
			{
				if (queue == null || queue.Count == 0)
				{
					// An empty queue keeps the timer while work items still run, since a captcha
					// callback can put an item back. The timer is disposed once the group is idle.
					if (queue == null || group.IsIdle)
					{
						MainTimer.Dispose();
					}
					return;
				}
				int taskState = PoolControler.CheckTask(TaskName);
				//取消任务
				if (taskState == PoolControler.PoolStatus.Abort)
				{
					MainTimer.Dispose();
					group.Cancel();
					return;
				}
				//暂停任务
				if (taskState == PoolControler.PoolStatus.Pause)
				{
					return;
				}
				if (PoolControler.Pause)
				{
					return;
				}

				// At capacity the tick blocks for 10 s and dequeues nothing, so the item waits for
				// a later tick.
				if (group.WaitingCallbacks >= capacity)
				{
					Thread.Sleep(10000);
					return;
				}
				if (!item.IsXML && checkCodeTimestamp != DateTime.MinValue)
				{
					if ((DateTime.Now - checkCodeTimestamp).TotalMinutes > 5)
					{
						this.hasCheckCode = false;
					}
				}
				//验证码情况下无法进行查询
				if (hasCheckCode)
				{
					return;
				}
				
				SimpleInfo info = queue.Dequeue() as SimpleInfo;
				
				group.QueueWorkItem(() =>
					{
						TaskBegin(info);
					});
				group.Start();
			}
		}

		/// <summary>
		/// 批量更新本地xml文件
		/// </summary>
		private void BatchUpdateData()
		{
			if (IdList == null || IdList.Count == 0)
			{
				return;
			}
			try
			{
				// Each inner list is one GetKeywordOperator call. The first exception is logged
				// and ends the remaining batches.
				foreach (List<long> list in IdList)
				{
					GetKeywordOperator getKeywordOperator = new GetKeywordOperator();
					getKeywordOperator.CpcIdArray = list.ToArray();
					getKeywordOperator.SG_TABLE = sgtable;
					getKeywordOperator.TokenItem = item;
					getKeywordOperator.CONN_STRING = CommonHelper.GetDefaultConnString();
					getKeywordOperator.GetKeyword();

				}
			}
			catch (Exception e)
			{
				LogHelper.Write(this.GetType().ToString(), e.ToString());
			}

		}

		/// <summary>
		/// 改变同步数据采集的方式
		/// </summary>
		/// <param name="list"></param>
		public void BatchSyncDataByJson(List<SimpleInfo> list)
		{
			group.QueueWorkItem(() =>
			{
				GetKeywordByJson(list);
			});

		}

		/// <summary>
		/// 以Json的方式批量更新数据
		/// </summary>
		private void GetKeywordByJson(List<SimpleInfo> list)
		{

			try
			{
				UpdateKeywordAjax ajax = new UpdateKeywordAjax(item);
				ajax.SgTable = sgtable;
				// The loop variable hides the item field, which built the ajax object. The first
				// failing request ends the loop and is logged.
				foreach (var item in list)
				{
					ajax.GetKeywordByKey(item.WordId.ToString(), item.Word);
				}
			}
			catch (Exception e)
			{
				LogHelper.Write(this.GetType().ToString(), e.ToString());
			}

		}


		public void Notifier_CheckCodeEvent(object obj)
		{
			lock (_lock)
			{
				// Only the first captcha sets the timestamp, so later ones do not extend the
				// five-minute wait.
				if (!this.hasCheckCode)
				{
					this.checkCodeTimestamp = DateTime.Now;
					hasCheckCode = true;
				}
				queue.Enqueue(obj);
			}
		}

		private void TaskBegin(SimpleInfo info)
		{
			int ranking = -1;
			string rankinfo = GetPaiwei(ref info);
			// "code" marks a captcha. Nothing is reported, and the item is ranked again only if
			// the captcha event re-enqueued it.
			if (rankinfo == "code")
			{
				return;
			}

			if (rankinfo != "没有排名")
			{
				// The number after 第 is parsed, e.g. "左侧排名第10" gives 10.
				int.TryParse(rankinfo.Substring(rankinfo.LastIndexOf('第') + 1), out ranking);
			}


			// Rank stays -1 when there is no rank; a tail that is not a number makes TryParse give
			// 0.
			info.Rank = ranking;
			info.RankInfo = rankinfo;
			SgNotifier.InvokeCallback(info);	//更新ListView的项
		}

		/// <summary>
		/// 取排名信息
		/// </summary>
		/// <param name="info"></param>
		/// <returns></returns>
		private string GetPaiwei(ref SimpleInfo info)
		{
			string rankinfo = "没有排名";
			if (string.IsNullOrEmpty(info.Cite))
			{
				return rankinfo;
			}
			string[] cites = info.Cite.Split(',');
			if (cites.Length == 0)
			{
				return rankinfo;
			}
			if (info.AdliveInfo.IsLocalMode)
			{
				string preInfo = "";
				string nextInfo = "";
				rankinfo = sogouRanking.GetCurrentRanking(info.Cite, info.Word, ref preInfo, ref nextInfo);
				info.PreInfo = preInfo;
				info.NextInfo = nextInfo;
				return rankinfo;
			}
			AdliveRankingAjax AdliveRankAjax = new AdliveRankingAjax(item);
			//注册验证码回调
			AdliveRankAjax.Notifier.CheckCodeEvent += Notifier_CheckCodeEvent;
			AdliveRankAjax.NotifierCallbackParam = info;
			string result = AdliveRankAjax.GetAdliveRanking(info.Word, info.AdliveInfo.IP, info.AdliveInfo.IsMobile);
			// Each remote lookup holds its worker thread for 50 s after the first request.
			System.Threading.Thread.Sleep(50000);
			if (result == "checkcode")
			{
				return "code";
			}
			else if (result.Contains("document.cookie = \"SNUID="))
			{
				// A response containing the SNUID cookie script is requested twice more, 5 s
				// apart, and only the last response is parsed.
				result = AdliveRankAjax.GetAdliveRanking(info.Word, info.AdliveInfo.IP, info.AdliveInfo.IsMobile);
				System.Threading.Thread.Sleep(5000);
				result = AdliveRankAjax.GetAdliveRanking(info.Word, info.AdliveInfo.IP, info.AdliveInfo.IsMobile);
			}
			List<RankingInfo> ranks = CommonHelper.GetRankByRegex(result, info.AdliveInfo.IsMobile);
			if (ranks != null && ranks.Count != 0)
			{
				for (int j = 0; j < ranks.Count; j++)
				{
					for (int i = 0; i < cites.Length; i++)
					{
						if (cites[i] == "")
						{
							continue;
						}
						if (ranks[j].Cite.ToLower().Trim().Contains(cites[i].ToLower().Trim()))
						{
							string ruleName = info.AdliveInfo.IsMobile ? "移动排名" : (ranks[j].IsRight ? "右侧排名" : "左侧排名");
							rankinfo = string.Format("{0}第{1}", ruleName, ranks[j].Ranking);
							// A match at j = 1 of three gives PreInfo from ranks[0] and NextInfo
							// from ranks[2]. At either end the neighbour is empty, and a
							// right-side ad ranked 1 also gets an empty PreInfo.
							info.PreInfo = (j == 0) ? "" : ranks[j - 1].Cite.ToLower().Trim();
							if (ranks[j].Ranking == 1 && ranks[j].IsRight)
							{
								info.PreInfo = "";
							}

							info.NextInfo = (j == ranks.Count - 1) ? "" : ranks[j + 1].Cite.ToLower().Trim();
							break;
						}
						if (rankinfo != "没有排名")
						{
							break;
						}
					}
					// The first matching ad wins, as in the other rank readers.
					if (rankinfo != "没有排名")
					{
						break;
					}
				}
			}

			return rankinfo;
		}
	}
}
