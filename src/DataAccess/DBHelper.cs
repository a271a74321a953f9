/*
 * Reads and writes a local SQLite store of advertising plans, groups, keywords, login accounts,
 * per-task keyword tables and task schedules, with every call going through SQLiteHelper. Most
 * callers pass the connection string in, while the account-quota, domain and task-schedule methods
 * fetch theirs from CommonHelper. Nearly every method takes the one static _lock before touching
 * the database, so calls from different threads run one at a time. Task tables follow one naming
 * rule: index 1 selects SG_MYFILE and any other index n selects SG_MYFILE_n. Text that is spliced
 * into SQL between single quotes first goes through SqlText, which doubles each quote.
 */
using TelteTor.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SQLite;

using TelteTor.Entity;
using TelteTor.Helper;
using TelteTor.Model;

namespace TelteTor.DataAccess
{
    /// <summary>
    /// 数据库操作类
    /// </summary>
    public static class DBHelper
    {
        #region 提交保存

        #region 计划

        /// <summary>
        /// 提交主页面数据到数据库暂存
        /// </summary>
        /// <param name="connString">数据库连接字符串</param>
        /// <param name="list">主界面计划集合</param>
        /// <returns></returns>
        public static int NewPlan(string connString, List<SG_PLAN> list)
        {
            // Every DBHelper method that locks _lock shares this one monitor, so the insert cannot
            // overlap another DBHelper statement started from a different thread.
            lock (_lock)
            {
                // Parameters bind by name, so the order of the array below does not need to match
                // the column list. It does need to supply every @name that appears here.
                const string sql = "INSERT INTO SG_PLAN(ID,Name,Status,Hits,UnionPrice,ShowProb,Regions,Schedule,NegativeWords,ExactNegativeWords,JoinUnion,Budget,MobilePriceRate) VALUES (@ID,@Name,@Status,@Hits,@UnionPrice,@ShowProb,@Regions,@Schedule,@NegativeWords,@ExactNegativeWords,@JoinUnion,@Budget,@MobilePriceRate)";
                // The SQL text is the same for every plan; each plan gets its own parameter array,
                // and the helper receives them as a list.
                var listParams = new List<SQLiteParameter[]>();
                foreach (var item in list)
                {
                    var parms = new[]
                                {
                                    new SQLiteParameter("@ID", item.ID)
                                    , new SQLiteParameter("@Name", item.Name)
                                    , new SQLiteParameter("@Status", item.Status)
                                    , new SQLiteParameter("@Hits", item.Hits) 
                                    , new SQLiteParameter("@UnionPrice", item.UnionPrice)
                                    , new SQLiteParameter("@ShowProb", item.ShowProb)
                                    , new SQLiteParameter("@Regions", item.Regions)
                                    , new SQLiteParameter("@Schedule", item.Schedule)
                                    , new SQLiteParameter("@NegativeWords", item.NegativeWords)
                                    , new SQLiteParameter("@ExactNegativeWords", item.ExactNegativeWords)
                                    , new SQLiteParameter("@JoinUnion", item.JoinUnion)
                                    , new SQLiteParameter("@Budget", item.Budget)
                                    , new SQLiteParameter("@MobilePriceRate", item.MobilePriceRate)
                                };
                    listParams.Add(parms);
                }
                // The result is whatever SQLiteHelper returns for this batch. An empty list
                // reaches the helper as an empty list of parameter arrays.
                return SQLiteHelper.ExecuteNonQuery(connString, sql, CommandType.Text, listParams);
            }
        }

        #endregion 计划

        #region 推广组

        /// <summary>
        /// 提交主页面数据到数据库暂存
        /// </summary>
        /// <param name="ConnString">数据库连接字符串</param>
        /// <param name="list">主界面推广组集合</param>
        /// <returns></returns>
        public static int NewPromoteGroup(string ConnString, List<SG_GROUP> list)
        {
            lock (_lock)
            {
                // Plan_ID ties each group to a row in SG_PLAN, and the keyword queries below join
                // on it.
                const string sql = "INSERT INTO SG_GROUP(ID,Name,Price,Status,UnionPrice,Plan_ID,HitPrice,Hits) VALUES (@ID,@Name,@Price,@Status,@UnionPrice,@Plan_ID,@HitPrice,@Hits)";
                var listParams = new List<SQLiteParameter[]>();
                foreach (var item in list)
                {
                    var parms = new[]
                                {
                                    new SQLiteParameter("@ID", item.ID)
                                    , new SQLiteParameter("@Name", item.Name)
                                    , new SQLiteParameter("@Price", item.Price)
                                    , new SQLiteParameter("@Status", item.Status)
                                    , new SQLiteParameter("@UnionPrice", item.UnionPrice)
                                    , new SQLiteParameter("@Plan_ID", item.Plan_ID)
                                    , new SQLiteParameter("@HitPrice", item.HitPrice)
                                    , new SQLiteParameter("@Hits", item.Hits)
                                };
                    listParams.Add(parms);
                }
                // The groups go to the helper in one call in list order, each with its own
                // parameter array.
                return SQLiteHelper.ExecuteNonQuery(ConnString, sql, CommandType.Text, listParams);
            }
        }

        #endregion 推广组

        #region 关键词

        /// <summary>
        /// 提交关键词信息
        /// </summary>
        /// <param name="ConnString"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public static int NewKeywords(string ConnString, ref List<SG_Keywords> list)
        {
            lock (_lock)
            {
                // Exceptions are caught and thrown again unchanged, so callers see the failure and
                // the lock is still released when the block exits.
                try
                {
                    // Group_ID links each keyword to SG_GROUP.ID. The join queries further down
                    // depend on that column.
                    const string sql = "INSERT INTO SG_Keywords(ID,Group_ID,AvePrice,CanShow,ConTimes,Hits,MatchMode,Price,Quality,Status,TotalConsum,URL,Words) VALUES (@ID,@Group_ID,@AvePrice,@CanShow,@ConTimes,@Hits,@MatchMode,@Price,@Quality,@Status,@TotalConsum,@URL,@Words)";
                    var listParams = new List<SQLiteParameter[]>();
                    
                    foreach (var item in list)
                    {
                        var parms = new[]
                                    {
                                        new SQLiteParameter("@ID", item.ID)
                                        , new SQLiteParameter("@Group_ID", item.Group_ID)
                                        , new SQLiteParameter("@AvePrice", item.AvePrice)
                                        , new SQLiteParameter("@CanShow", item.CanShow)
                                        , new SQLiteParameter("@ConTimes", item.ConTimes)
                                        , new SQLiteParameter("@Hits", item.Hits)
                                        , new SQLiteParameter("@MatchMode", item.MatchMode) 
                                        , new SQLiteParameter("@Price", item.Price) 
                                        , new SQLiteParameter("@Quality", item.Quality) 
                                        , new SQLiteParameter("@Status", item.Status) 
                                        , new SQLiteParameter("@TotalConsum", item.TotalConsum) 
                                        , new SQLiteParameter("@URL", item.URL) 
                                        , new SQLiteParameter("@Words", item.Words) 
                                    };
                        listParams.Add(parms);
                    }
                    // All keywords go to the helper in one call, one parameter array per keyword.
                    int result = SQLiteHelper.ExecuteNonQuery(ConnString, sql, CommandType.Text, listParams);

                    // The parameter arrays become unreachable once the helper returns, and a full
                    // collection is forced before the count is returned. Large keyword lists make
                    // that pass the costliest.
                    GC.Collect();

                    return result;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        #endregion 关键词

        #endregion 提交保存

        #region 修改操作

        #region 修改关键词信息

        /// <summary>
        /// Writes each keyword's fields to SG_KEYWORDS by ID. When sgTable is given, it also copies
        /// Price and Status into that task table's rows whose WordsID matches the keyword ID. The
        /// Words column is not part of the update.
        /// </summary>
        public static int UpdateKeywords(string ConnString, List<SG_Keywords> list, string sgTable)
        {
            lock (_lock)
            {
                // Every column except ID and Words is overwritten from the entity. Fields left at
                // their defaults on the entity are written as those defaults.
                const string sql = "UPDATE SG_KEYWORDS SET Group_ID=@Group_ID,AvePrice=@AvePrice,CanShow=@CanShow,ConTimes=@ConTimes,Hits=@Hits,MatchMode=@MatchMode,Price=@Price,Quality=@Quality,Status=@Status,TotalConsum=@TotalConsum,URL=@URL WHERE ID=@ID";
                var listParams = new List<SQLiteParameter[]>();
                // This second list holds only Price, Status and ID for the task-table update. It
                // is filled in the same loop, so both lists hold one array per keyword in the same
                // order.
                var listParams1 = new List<SQLiteParameter[]>();
                foreach (var item in list)
                {
                    var parms = new[]
                                    {
                                        new SQLiteParameter("@Group_ID", item.Group_ID)
                                        , new SQLiteParameter("@AvePrice", item.AvePrice)
                                        , new SQLiteParameter("@CanShow", item.CanShow)
                                        , new SQLiteParameter("@ConTimes", item.ConTimes)
                                        , new SQLiteParameter("@Hits", item.Hits)
                                        , new SQLiteParameter("@MatchMode", item.MatchMode) 
                                        , new SQLiteParameter("@Price", item.Price) 
                                        , new SQLiteParameter("@Quality", item.Quality) 
                                        , new SQLiteParameter("@Status", item.Status) 
                                        , new SQLiteParameter("@TotalConsum", item.TotalConsum) 
                                        , new SQLiteParameter("@URL", item.URL) 
                                        , new SQLiteParameter("@ID", item.ID) 
                                    };
                    listParams.Add(parms);
                    var subParms = new[]
					                   {
                                           new SQLiteParameter("@Price", item.Price)                                           
                                           , new SQLiteParameter("@Status", item.Status)
                                           , new SQLiteParameter("@ID", item.ID)
					                   };
                    // A log line is written for every keyword before any statement runs, so the
                    // log shows what was attempted even if the update later fails.
                    XmlConfigHelper.GetInstance().WriteLog("DBHelper","Price = " + item.Price +" Status = "+  item.Status+ " ID = " + item.ID);

                    listParams1.Add(subParms);
                }
                // SG_KEYWORDS is always updated first. The task table is only touched after this
                // call returns.
                int result = SQLiteHelper.ExecuteNonQuery(ConnString, sql, CommandType.Text, listParams);

                // Callers that know no task table leave sgTable empty: only SG_KEYWORDS is updated.
                if (string.IsNullOrEmpty(sgTable))
                {
                    return result;
                }
                // The table name is formatted into the text because SQL parameters can only carry
                // values. @ID here is compared with WordsID, which holds the keyword's ID in task
                // tables.
                var subSql = string.Format("UPDATE {0} SET Price=@Price,Status=@Status where WordsID=@ID", sgTable);

                XmlConfigHelper.GetInstance().WriteLog("DBHelper",subSql);

                // The task-table result is added to the keyword result, so the return value covers
                // both statements.
                result += SQLiteHelper.ExecuteNonQuery(ConnString, subSql, CommandType.Text, listParams1);
                return result;
            }
        }

        #endregion

        #region 修改账户信息

        /// <summary>
        /// 新增账户信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static bool NewAccount(string ConnString, SG_ACCOUNT model)
        {
            lock (_lock)
            {
                // Type is filled from model.AccountType, and Quota is stored at creation time. The
                // quota methods below can later change it.
                const string sql = "INSERT INTO SG_Account(AccountID,Balance,Domains,ExcludeIps,Regions,TotalCost,TotalPay,Type,Budget,LoginName,LoginPwd,LoginCode,LoginToken,Quota) VALUES (@AccountID,@Balance,@Domains,@ExcludeIps,@Regions,@TotalCost,@TotalPay,@Type,@Budget,@LoginName,@LoginPwd,@LoginCode,@LoginToken,@Quota)";
                var parms = new[]
                                {
                                    new SQLiteParameter("@AccountID", model.AccountID)
                                    , new SQLiteParameter("@Balance", model.Balance)
                                    , new SQLiteParameter("@Domains", model.Domains)
                                    , new SQLiteParameter("@ExcludeIps", model.ExcludeIps) 
                                    , new SQLiteParameter("@Regions", model.Regions)
                                    , new SQLiteParameter("@TotalCost", model.TotalCost)
                                    , new SQLiteParameter("@TotalPay", model.TotalPay)
                                    , new SQLiteParameter("@Type", model.AccountType)
                                    , new SQLiteParameter("@Budget", model.Budget)
                                    , new SQLiteParameter("@LoginName", model.LoginName)
                                    , new SQLiteParameter("@LoginPwd", model.LoginPwd)
                                    , new SQLiteParameter("@LoginCode", model.LoginCode)
                                    , new SQLiteParameter("@LoginToken", model.LoginToken)
                                    , new SQLiteParameter("@Quota", model.Quota)
                                };
                int result = SQLiteHelper.ExecuteNonQuery(ConnString, sql, CommandType.Text, parms);
                // True only when the helper reports exactly one; any other count, including zero,
                // gives false.
                return result == 1 ? true : false;
            }
        }

        /// <summary>
        /// 修改账户配额
        /// </summary>
        /// <param name="quota">账户配额</param>
        /// <param name="accountId">账户ID</param>
        /// <returns></returns>
        public static int UpdateAccountQuota(int quota, long accountId)
        {
            lock (_lock)
            {
                // If no account has this AccountID, nothing changes and the helper's count is
                // returned as is.
                const string sql = "UPDATE SG_Account SET Quota = @Quota WHERE AccountID = @AccountID";
                var parms = new[]
                                {
                                    new SQLiteParameter("@AccountID", accountId)
                                    , new SQLiteParameter("@Quota", quota)
                                };
                return SQLiteHelper.ExecuteNonQuery(CommonHelper.GetAccountConnString(), sql, CommandType.Text, parms);
            }
        }

        /// <summary>
        /// 修改账户配额
        /// </summary>
        /// <param name="loginName">账户名</param>
        /// <param name="quota">账户配额</param>
        /// <returns></returns>
        public static int UpdateAccountQuota(int quota, string loginName)
        {
            lock (_lock)
            {
                const string sql = "UPDATE SG_Account SET Quota = @Quota WHERE LoginName = @LoginName";
                var parms = new[]
                                {
                                    new SQLiteParameter("@LoginName", loginName)
                                    , new SQLiteParameter("@Quota", quota)
                                };
                return SQLiteHelper.ExecuteNonQuery(CommonHelper.GetAccountConnString(), sql, CommandType.Text, parms);
            }
        }

        /// <summary>
        /// 获取账户配额
        /// </summary>
        /// <param name="loginName">账户名</param>
        /// <returns></returns>
        public static int GetAccountQuota(string loginName)
        {
            lock (_lock)
            {
                const string sql = "SELECT Quota FROM SG_Account WHERE LoginName = @LoginName";
                var parms = new[]
                                {
                                    new SQLiteParameter("@LoginName", loginName)
                                };
                // The quota stays 0 when the scalar is null or its text does not parse as an int.
                // DBNull, for example, turns into an empty string and fails to parse.
                var quota = 0;
                object result = SQLiteHelper.ExecuteScalar(CommonHelper.GetAccountConnString(), sql, CommandType.Text, parms);
                if (result != null)
                {
                    int.TryParse(result.ToString(), out quota);
                }
                return quota;
            }
        }

        /// <summary>
        /// 判断账户名是否在SG_ACCOUNT表存在
        /// </summary>
        /// <param name="name">账户名</param>
        /// <param name="ConnString">数据库连接字符串</param>
        /// <returns>存在true,否则false</returns>
        public static bool HasLoginName(string name, string ConnString)
        {
            lock (_lock)
            {
                // A null or empty name returns false without querying.
                if (String.IsNullOrEmpty(name))
                    return false;

                const string sql = "SELECT COUNT(LoginName) FROM SG_ACCOUNT WHERE LoginName = @LoginName";
                var parms = new[]
		                        {
		                            new SQLiteParameter("@LoginName", name),
		                        };

                object result = SQLiteHelper.ExecuteScalar(ConnString, sql, CommandType.Text, parms);
                var count = 0;
                // A null scalar from the helper is turned into an exception rather than false. A
                // COUNT query otherwise yields 0 or more.
                if (result == null)
                    throw new Exception("null Exception");
                int.TryParse(result.ToString(), out count);
                // Duplicates still count as present: a count of 2 gives true just like 1.
                return count > 0;

            }                

        }

        #endregion

        #endregion 修改操作

        #region 获取信息

        /// <summary>
        /// 根据条件获取计划
        /// </summary>
        /// <param name="model">计划模型</param>
        /// <returns>计划数据table</returns>
        public static DataTable GetPlans(SG_PLAN model, string ConnString)
        {
            lock (_lock)
            {
                DataSet dsResult = null;
                var sbSql = new StringBuilder();
                // "WHERE 1=1" is always true. It lets each optional filter below start with AND
                // whether or not an earlier one was added.
                sbSql.Append("SELECT * FROM SG_PLAN WHERE 1=1 ");

                if (model != null)
                {
                    if (!String.IsNullOrEmpty(model.Name))
                    {
                        // The name is matched as a substring. For example, Name "O'Neil" becomes
                        // LIKE '%O''Neil%' after SqlText doubles the quote.
                        sbSql.AppendFormat(" AND Name LIKE '%{0}%' ", SqlText(model.Name));
                    }
                    // The status is tested through its string form. The filter is added whenever
                    // that text is non-empty, and the value is placed in the SQL without quotes.
                    if (!String.IsNullOrEmpty(model.Status.ToString()))
                    {
                        sbSql.AppendFormat(" AND Status = {0} ", model.Status);
                    }
                }

                dsResult = SQLiteHelper.ExecuteDataSet(ConnString, sbSql.ToString(), CommandType.Text);

                // Only the first table of the returned DataSet is used; the query yields exactly
                // one result set.
                return dsResult.Tables[0];
            }
        }

        /// <summary>
        /// 根据条件获取推广组
        /// </summary>
        /// <param name="model">推广组实体</param>
        /// <returns>推广组信息</returns>
        public static DataTable GetGroups(SG_GROUP model, string ConnString)
        {
            lock (_lock)
            {
                DataSet dsResult = null;
                var sbSql = new StringBuilder();
                sbSql.Append("SELECT * FROM SG_GROUP WHERE 1=1 ");

                if (model != null)
                {
                    if (!String.IsNullOrEmpty(model.Name))
                    {
                        sbSql.AppendFormat(" AND Name LIKE '%{0}%' ", SqlText(model.Name));
                    }
                    // Status is a string here. Any non-empty value is placed in the SQL without
                    // quotes, so it must be valid as a bare SQL value.
                    if (!String.IsNullOrEmpty(model.Status))
                    {
                        sbSql.AppendFormat(" AND Status = {0} ", model.Status);
                    }
                }

                dsResult = SQLiteHelper.ExecuteDataSet(ConnString, sbSql.ToString(), CommandType.Text);

                return dsResult.Tables[0];
            }
        }

        /// <summary>
        /// 获取计划ID信息
        /// </summary>
        /// <param name="connString"></param>
        /// <returns></returns>
        public static DataTable GetPlanIds(string connString)
        {
            lock (_lock)
            {
                DataSet dsResult = null;
                var sbSql = new StringBuilder();
                sbSql.Append("select ID from SG_PLAN  WHERE 1=1 ");
                dsResult = SQLiteHelper.ExecuteDataSet(connString, sbSql.ToString(), CommandType.Text);

                return dsResult.Tables[0];
            }
        }

        /// <summary>
        /// 获取关键词信息
        /// </summary>
        /// <param name="ConnString">文件连接字符串</param>
        /// <param name="model">实体</param>
        /// <param name="whereSql">限制条件</param>
        /// <returns></returns>        
        public static DataTable GetKeywords(string ConnString, SG_Keywords model, string whereSql, bool IsInsertStopWord)
        {
            lock (_lock)
            {
                DataSet dsResult = null;
                var sbSql = new StringBuilder();
                sbSql.Append("select w.ID,Group_ID,g.name as groupname,Plan_ID,p.name planname,w.words,w.AvePrice,w.CanShow,w.ConTimes,w.Hits,w.Status,w.matchmode,w.hits, ");
                sbSql.Append("w.price,w.quality,w.totalconsum,w.url from sg_keywords as w");
                // Both joins are inner, so a keyword whose group or plan row is missing is left
                // out of the result. The filters below are appended after this last ON clause and
                // extend its condition, which for inner joins narrows the rows the same way a
                // WHERE would.
                sbSql.Append(" inner JOIN SG_GROUP g ON GROUP_ID = g.ID inner join sg_plan p on plan_id = p.id ");
                if (model != null)
                {
                    if (!String.IsNullOrEmpty(model.Words))
                    {
                        sbSql.AppendFormat(" AND w.Words LIKE '%{0}%' ", SqlText(model.Words));
                    }
                    // A Status of 0 means "any status". Every other value, including negatives,
                    // becomes an equality filter.
                    if (model.Status != 0)
                    {
                        sbSql.AppendFormat(" AND w.Status = {0} ", model.Status);
                    }

                    // A CanShow of -1 means "any". When IsInsertStopWord is true, the CanShow
                    // filter is dropped whatever its value.
                    if (!IsInsertStopWord && model.CanShow != -1)
                    {
                        sbSql.AppendFormat(" AND w.CanShow = {0} ", model.CanShow);
                    }
                    // whereSql is appended verbatim, so it must begin with its own AND or OR. It
                    // is only applied when model is not null.
                    if (!string.IsNullOrEmpty(whereSql))
                    {
                        sbSql.Append(whereSql);
                    }

                }

                dsResult = SQLiteHelper.ExecuteDataSet(ConnString, sbSql.ToString(), CommandType.Text);

                return dsResult.Tables[0];
            }
        }

        /// <summary>
        /// 根据条件查询出关键词信息
        /// </summary>
        /// <param name="model"></param>
        /// <param name="ConnString"></param>
        /// <returns></returns>
        public static DataTable GetKeywords(SG_Keywords model, string ConnString)
        {
            lock (_lock)
            {
                DataSet dsResult = null;
                var sbSql = new StringBuilder();
                // Left joins keep keywords whose group or plan is missing; their GroupName and
                // MobilePriceRate come back null.
                sbSql.Append("SELECT SG_Keywords.*,SG_Group.Name as GroupName,SG_Plan.MobilePriceRate as MobilePriceRate FROM SG_Keywords left join SG_Group on SG_Keywords.Group_ID=SG_Group.ID left join SG_Plan on SG_Group.Plan_ID=SG_Plan.ID WHERE 1=1 ");

                if (model != null)
                {
                    if (!String.IsNullOrEmpty(model.Words))
                    {
                        sbSql.AppendFormat(" AND SG_Keywords.Words LIKE '%{0}%' ", SqlText(model.Words));
                    }
                    if (model.Status != 0)
                    {
                        sbSql.AppendFormat(" AND SG_Keywords.Status = {0} ", model.Status);
                    }

                    // CanShow is left unqualified here; it resolves to SG_Keywords because neither
                    // joined table is read for that column elsewhere in this class.
                    if (model.CanShow != -1)
                    {
                        sbSql.AppendFormat(" AND CanShow = {0} ", model.CanShow);
                    }
                }

                dsResult = SQLiteHelper.ExecuteDataSet(ConnString, sbSql.ToString(), CommandType.Text);

                return dsResult.Tables[0];
            }
        }

        /// <summary>
        /// 根据条件查询出关键词信息
        /// </summary>
        /// <param name="model"></param>
        /// <param name="ConnString"></param>
        /// <returns></returns>
        public static DataTable GetKeywordsIDAndName(SG_Keywords model, string ConnString)
        {
            lock (_lock)
            {
                DataSet dsResult = null;
                var sbSql = new StringBuilder();
                sbSql.Append("SELECT SG_Keywords.ID,SG_Keywords.Words,SG_Keywords.Group_ID FROM SG_Keywords  WHERE 1=1  ");

                if (model != null)
                {
                    if (!String.IsNullOrEmpty(model.Words))
                    {
                        sbSql.AppendFormat(" AND SG_Keywords.Words LIKE '%{0}%' ", SqlText(model.Words));
                    }
                    if (model.Status != 0)
                    {
                        sbSql.AppendFormat(" AND SG_Keywords.Status = {0} ", model.Status);
                    }

                    if (model.CanShow != -1)
                    {
                        sbSql.AppendFormat(" AND CanShow = {0} ", model.CanShow);
                    }
                }

                dsResult = SQLiteHelper.ExecuteDataSet(ConnString, sbSql.ToString(), CommandType.Text);

                return dsResult.Tables[0];
            }
        }

        /// <summary>
        /// 根据条件查询出关键词信息
        /// </summary>
        /// <param name="id"></param>
        /// <param name="groupid"></param>
        /// <param name="ConnString"></param>
        /// <returns></returns>
        public static DataTable GetKeywords(Int64 id, Int64 groupid, string ConnString)
        {
            lock (_lock)
            {
                DataSet dsResult = null;
                var sbSql = new StringBuilder();
                sbSql.Append("SELECT SG_Keywords.*,SG_Group.Name as GroupName,SG_PLAN.MobilePriceRate as MobilePriceRate FROM SG_Keywords left join SG_Group,SG_PLAN on SG_Keywords.Group_ID=SG_Group.ID and SG_Group.Plan_ID = SG_PLAN.ID WHERE 1=1  ");

                // Both IDs are numbers and are written into the SQL directly. For example, id 12
                // and groupid 4 add "AND SG_Keywords.ID = 12  AND SG_Keywords.Group_ID=4".
                if (id != 0)
                {
                    sbSql.AppendFormat(" AND SG_Keywords.ID = {0} ", id);
                }
                if (groupid != 0)
                {
                    sbSql.AppendFormat(" AND SG_Keywords.Group_ID={0}", groupid);
                }

                dsResult = SQLiteHelper.ExecuteDataSet(ConnString, sbSql.ToString(), CommandType.Text);

                return dsResult.Tables[0];
            }
        }

        /// <summary>
        /// 根据条件查询出关键词信息
        /// </summary>
        /// <param name="planid"></param>
        /// <param name="ConnString"></param>
        /// <returns></returns>
        public static DataTable GetKeywords(Int64 planid, string ConnString)
        {
            lock (_lock)
            {
                DataSet dsResult = null;
                var sbSql = new StringBuilder();
                sbSql.Append("SELECT SG_Keywords.*,SG_Group.Name as GroupName FROM SG_Keywords left join SG_Group on SG_Keywords.Group_ID=SG_Group.ID WHERE 1=1  ");

                if (planid != 0)
                {
                    // This filter tests a column of the left-joined SG_Group. Once it is present,
                    // keywords with no matching group row drop out, because their Plan_ID is null.
                    sbSql.Append(" and SG_Group.Plan_ID=" + planid);
                }
                dsResult = SQLiteHelper.ExecuteDataSet(ConnString, sbSql.ToString(), CommandType.Text);

                return dsResult.Tables[0];
            }
        }

        /// <summary>
        /// 获取指定关键词信息
        /// </summary>
        /// <param name="ConnString"></param>
        /// <param name="keywordids"></param>
        /// <returns></returns>
        public static DataTable GetKeywords(string ConnString, List<string> keywordids)
        {
            lock (_lock)
            {
                DataSet dsResult = null;
                var sbSql = new StringBuilder();
                sbSql.AppendFormat("select SG_Keywords.CanShow,SG_Keywords.Group_ID,SG_Keywords.MatchMode,SG_Keywords.Price,SG_Keywords.Quality,SG_Keywords.Status,SG_Keywords.URL,SG_Keywords.Words,SG_Keywords.ID,SG_Group.Name as Groups,SG_Keywords.Hits");
                // CanShow 1 maps to '展现'. Values 0, 2 and 3 map to '否', and anything else gives an
                // empty string.
                sbSql.AppendFormat(",(case SG_Keywords.CanShow when  0 then '否' when 1 then '展现' when 2 then '否' when 3 then '否' else '' end) as CanShowName");
                // MatchMode 1, 2 and 0 map to three labels; any other mode gives an empty string.
                sbSql.AppendFormat(",(case SG_Keywords.MatchMode when  1 then '广泛' when 2 then '词组' when 0 then '精确' else '' end) as MatchModeName");
                // The first WHEN that matches decides the label, so order matters. For example,
                // CanShow 0 with Status 31 hits the first branch. CanShow 1 with Status 31 skips
                // the first three branches and reaches the plain Status=31 case. Any status not
                // named here, such as 30, falls to the ELSE label.
                sbSql.AppendFormat(",(case  when (SG_Keywords.CanShow  in (0,3) and (SG_Keywords.Status=31)) then '计算机搜索无效'  when (SG_Keywords.CanShow =2 and SG_Keywords.Status=31) then '移动设备搜索无效' when (SG_Keywords.CanShow in(0,1,2,3) and SG_Keywords.Status=37) then '移动设备搜索无效' when (SG_Keywords.CanShow in(0,1,2,3) and SG_Keywords.Status=36) then '计算机搜索无效' when SG_Keywords.Status=31 then '搜索无效' when SG_Keywords.Status=32 then '暂停'  when SG_Keywords.Status=35 then '正常' when SG_Keywords.Status=34 then '搜索无效' when SG_Keywords.Status=33 then '审核中' else '审核未通过' end) as StatusName ");
                sbSql.AppendFormat(" FROM SG_Keywords left join SG_Group on SG_Keywords.Group_ID=SG_Group.ID WHERE 1=1 ");

                // A null list applies no filter and returns every keyword.
                if (keywordids != null)
                {

                    // The IDs are joined with commas and the trailing comma is cut off. For
                    // example, ["5","9"] becomes "5,9". An empty list leaves "in ()", which SQLite
                    // accepts and which matches no rows.
                    string strIds = "";
                    foreach (string item in keywordids)
                    {
                        strIds = strIds + item + ",";
                    }
                    if (strIds != "")
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                    }
             
                    // The IDs are compared with SG_Keywords.Group_ID and spliced in without
                    // quotes, so each entry has to be a bare number.
                    sbSql.AppendFormat(" AND SG_Keywords.Group_ID in (" + strIds + ")");
                }

                dsResult = SQLiteHelper.ExecuteDataSet(ConnString, sbSql.ToString(), CommandType.Text);

                return dsResult.Tables[0];
            }
        }

        /// <summary>
        /// 获取用户登录信息
        /// </summary>
        /// <param name="loginname">登录用户名</param>
        /// <returns>DataTable</returns>
        public static DataTable getAllUserLoginInfo(string loginname, string ConnString)
        {
            lock (_lock)
            {
                DataSet dsResult = null;
                var sbSql = new StringBuilder();
                sbSql.Append("SELECT * FROM SG_Account");

                // Only the empty string means "all accounts". A null name passes this test, and
                // SqlText turns it into an empty literal, so the query becomes LoginName=''.
                if (loginname != "")
                {
                    sbSql.Append(" where LoginName='" + SqlText(loginname) + "'");
                }
                dsResult = SQLiteHelper.ExecuteDataSet(ConnString, sbSql.ToString(), CommandType.Text);

                return dsResult.Tables[0];
            }
        }

        /// <summary>
        /// 更新最后一次成功登入信息
        /// </summary>
        /// <param name="loginname">登入用户名</param>
        /// <param name="loginpwd">登入密码</param>
        /// <param name="accountid">账户ID'</param>
        /// <param name="tokenvalue">TOKEN</param>
        /// <returns>成功返回true,失败返回false</returns>
        public static bool UpdateLastLoginInfo(string loginname, string loginpwd, Int64 accountid, string tokenvalue, string ConnString)
        {
            lock (_lock)
            {
                try
                {
                    var sqllit = new List<string>();
                    var sqlEntity = new List<SQLiteParameter[]>();
                    // Every other account is cleared first, so at most this login keeps
                    // LastSuccessLogin=1 after both statements run.
                    string sql1 = "update SG_Account set LastSuccessLogin=0 where LoginName<>@LoginName";
                    sqllit.Add(sql1);
                    sqlEntity.Add(new[] { new SQLiteParameter("@LoginName", loginname) });
                    var parms2 = new List<SQLiteParameter>
                                     {
                                         new SQLiteParameter("@LoginPwd", loginpwd),
                                         new SQLiteParameter("@LoginName", loginname)
                                     };
                    string sql2 = "";
                    sql2 = sql2 + "update SG_Account set LastSuccessLogin=1,LoginPwd=@LoginPwd";
                    // An accountid of 0 leaves the stored AccountID unchanged. Any other value is
                    // written as a number literal.
                    if (accountid != 0)
                    {
                        sql2 = sql2 + " , AccountID=" + accountid + " ";
                    }

                    // An empty or "0" token leaves the stored LoginToken as it was. Any other
                    // value, null included, is bound as @LoginToken.
                    if (tokenvalue != "" && tokenvalue != "0")
                    {
                        sql2 = sql2 + " ,LoginToken=@LoginToken ";
                        parms2.Add(new SQLiteParameter("@LoginToken", tokenvalue));
                    }

                    sql2 = sql2 + " where LoginName=@LoginName ";

                    sqllit.Add(sql2);
                    // Statements and parameter arrays are added in pairs, so sqllit[i] runs with
                    // sqlEntity[i].
                    sqlEntity.Add(parms2.ToArray());
                    if (SQLiteHelper.ExecuteSqlTran(ConnString, sqllit, sqlEntity) > 0)
                        return true;

                    return false;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// 把提交的列表插入到本地数据库，达到提交速度
        /// </summary>
        /// <param name="dt_info">提交的列表</param>
        /// <param name="type">type 0新增  1追加</param>
        /// <param name="taskIndex">任务序号</param>
        /// <returns></returns>
        public static int InsertIntoMyFile(DataTable dt_info, string type, string taskIndex)
        {
            lock (_lock)
            {
                string tbName = "SG_MYFILE";
                // For example, taskIndex "1" or "" selects SG_MYFILE, and "3" selects SG_MYFILE_3.
                if (taskIndex != "1" && taskIndex != "")
                    tbName = tbName + "_" + taskIndex;
                int result = 0;
                var strConnString = CommonHelper.GetDefaultConnString();
                // The existing rows are read once, before any change. GetAllMyFileInfo locks the
                // same _lock, and C# locks can be re-entered on the same thread, so this nested
                // call does not block. An empty taskIndex is passed as index 1.
                DataTable dtnow = GetAllMyFileInfo("", "", "", "", strConnString, taskIndex == "" ? 1 : Convert.ToInt32(taskIndex));
               
                try
                {
                    var sqllit = new List<string>();
                    var sqlEntity = new List<SQLiteParameter[]>();
                    // A null table returns 0 with nothing executed. The existing rows above have
                    // already been read by then.
                    if (dt_info != null)
                    {
                        if (type == "0") //如果是新增操作，则先全部清空；如果是追加，则不需要执行。
                        {
                            sqllit.Add("delete from " + tbName);
                            // The delete gets an empty parameter array so the statement and
                            // parameter lists stay aligned index for index.
                            sqlEntity.Add(new SQLiteParameter[0]);
                        }

                        for (int i = 0; i < dt_info.Rows.Count; i++)
                        {
                            // Only the three text columns are bound as parameters. WordsID,
                            // PlansID, GroupsID, StatusID and Price are written into the SQL as
                            // their ToString text, so they must be numeric.
                            var parms = new[]
                                            {
                                                new SQLiteParameter("@Words", dt_info.Rows[i]["Words"].ToString()),
                                                new SQLiteParameter("@Plans", dt_info.Rows[i]["Plans"].ToString()),
                                                new SQLiteParameter("@Groups", dt_info.Rows[i]["Groups"].ToString()),
                                            };
                            if (type == "0") //新增
                            {
                                sqllit.Add("insert into " + tbName + " (Words,WordsID,Plans,PlansID,Groups,GroupsID,Status,Price) values (@Words," + dt_info.Rows[i]["WordsID"].ToString() + ",@Plans," + dt_info.Rows[i]["PlansID"].ToString() + ",@Groups," + dt_info.Rows[i]["GroupsID"].ToString() + "," + dt_info.Rows[i]["StatusID"].ToString() + "," + dt_info.Rows[i]["Price"].ToString() + ")");
                            }
                            else
                            {
                                // A row counts as existing when the earlier snapshot has the same
                                // WordsID and GroupsID. Two rows in dt_info with the same pair are
                                // both inserted here, because the snapshot does not see rows added
                                // in this call.
                                if (dtnow.Select("WordsID=" + dt_info.Rows[i]["WordsID"].ToString() + " and GroupsID=" + dt_info.Rows[i]["GroupsID"].ToString()).Length > 0)
                                    //已存在相同的信息，更新一下
                                    sqllit.Add("update " + tbName + " set Words=@Words,Plans=@Plans,PlansID=" + dt_info.Rows[i]["PlansID"].ToString() + ",Groups=@Groups,Status=" + dt_info.Rows[i]["StatusID"].ToString() + ",Price=" + dt_info.Rows[i]["Price"].ToString() + " where WordsID=" + dt_info.Rows[i]["WordsID"].ToString() + " and GroupsID=" + dt_info.Rows[i]["GroupsID"].ToString());
                                else //否则新增
                                    sqllit.Add("insert into " + tbName + " (Words,WordsID,Plans,PlansID,Groups,GroupsID,Status,Price) values (@Words," + dt_info.Rows[i]["WordsID"].ToString() + ",@Plans," + dt_info.Rows[i]["PlansID"].ToString() + ",@Groups," + dt_info.Rows[i]["GroupsID"].ToString() + "," + dt_info.Rows[i]["StatusID"].ToString() + "," + dt_info.Rows[i]["Price"].ToString() + ")");
                            }
                            sqlEntity.Add(parms);
                        }

                        // The whole batch, including the leading delete in replace mode, goes to
                        // ExecuteSqlTran in one call.
                        result = SQLiteHelper.ExecuteSqlTran(strConnString, sqllit, sqlEntity);

                        return result;
                    }

                    return 0;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// 获取任务所有文件信息
        /// </summary>
        /// <returns></returns>
        public static DataTable GetAllMyFileInfo(string words, string wordsid, string plansid, string groupsid, string ConnString, int iIndex)
        {
            lock (_lock)
            {
                DataSet dsResult = null;
                var sbSql = new StringBuilder();
                if (iIndex != 1)
                {
                    sbSql.Append("select * from SG_MYFILE_" + iIndex.ToString() + " where 1=1 ");
                }
                else
                {
                    sbSql.Append("select * from SG_MYFILE where 1=1 ");
                }

                // Words is compared as an exact, quoted match. The three ID filters are spliced in
                // unquoted and must be numbers.
                if (words != "")
                {
                    sbSql.Append(" and Words='" + SqlText(words) + "'");
                }
                if (wordsid != "")
                {
                    sbSql.Append(" and WordsID=" + wordsid);
                }
                if (plansid != "")
                {
                    sbSql.Append(" and PlansID=" + plansid);
                }
                if (groupsid != "")
                {
                    sbSql.Append(" and GroupsID=" + groupsid);
                }

                dsResult = SQLiteHelper.ExecuteDataSet(ConnString, sbSql.ToString(), CommandType.Text);

                return dsResult.Tables[0];
            }
        }

        /// <summary>
        /// 获取任务定义表数据
        /// </summary>
        /// <returns></returns>
        public static DataTable GetAllMyFileManageInfo(string ConnString)
        {
            lock (_lock)
            {
                DataSet dsResult = null;
                var sbSql = new StringBuilder();
                var sql = "SELECT * FROM sqlite_master WHERE type='table' AND name='SG_MYFILEManager'";
                DataSet ds = SQLiteHelper.ExecuteDataSet(ConnString, sql, CommandType.Text);
                // The first query only checks sqlite_master. The table is read only when that
                // check returns a row.
                if (ds != null && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                {
                    sbSql.Append("select * from SG_MYFILEManager where (SELECT count(*) FROM sqlite_master WHERE type='table' AND name='SG_MYFILEManager')>0");
                    dsResult = SQLiteHelper.ExecuteDataSet(ConnString, sbSql.ToString(), CommandType.Text);

                    return dsResult.Tables[0];
                }
                else
                {
                    return null;
                }                
            }
        }

        /// <summary>
        /// 清空数据库所有表数据，除了SG_ACCOUNT登录账户表
        /// </summary>
        /// <param name="ConnString"></param>
        /// <returns>小于0错误，大于0表示执行多条命令</returns>
        public static int ClearAllTable(string ConnString)
        {
            lock (_lock)
            {
                int result = 0;
               try
                {
                    var sqllit = new List<string>();
                    sqllit.Add("delete from SG_Plan  where (SELECT count(*) FROM sqlite_master WHERE type='table' AND name='SG_PLAN')>0");
                    sqllit.Add("delete from SG_Group  where (SELECT count(*) FROM sqlite_master WHERE type='table' AND name='SG_GROUP')>0");
                    sqllit.Add("delete from SG_Keywords where (SELECT count(*) FROM sqlite_master WHERE type='table' AND name='SG_Keywords')>0");
                   
                    result = SQLiteHelper.ExecuteSqlTran(ConnString, sqllit);

                    return result;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// 判断数据库表是否存在
        /// </summary>
        /// <param name="ConnString">连接字符串</param>
        /// <param name="tablename">表名</param>
        /// <returns></returns>
        public static bool IsTableExis(string ConnString, string tablename)
        {
            lock (_lock)
            {
                DataSet dsResult = null;
                var sbSql = new StringBuilder();
                sbSql.Append("SELECT count(*) FROM sqlite_master WHERE type='table' and name='" + SqlText(tablename) + "'");
               
                dsResult = SQLiteHelper.ExecuteDataSet(ConnString, sbSql.ToString(), CommandType.Text);

                // COUNT always returns a row, so the answer comes from whether the count in that
                // row is above zero.
                if (dsResult != null && dsResult.Tables[0] != null && dsResult.Tables[0].Rows.Count > 0
                    && Convert.ToInt32(dsResult.Tables[0].Rows[0][0]) > 0)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// 根据检测所属的关键词更新文件信息到数据库中
        /// </summary>
        /// <param name="dt_info">源数据</param>
        /// <returns></returns>
        public static int UpdateChkKeyWords(DataTable dt_info, string ConnString, string taskIndex)
        {
            lock (_lock)
            {
                var sqllit = new List<string>();
                var sqlEntity = new List<SQLiteParameter[]>();
                string sql = "UPDATE SG_KEYWORDS SET Group_ID=@Group_ID,AvePrice=@AvePrice,CanShow=@CanShow,ConTimes=@ConTimes,Hits=@Hits,MatchMode=@MatchMode,Price=@Price,Quality=@Quality,Status=@Status,TotalConsum=@TotalConsum,URL=@URL WHERE ID=@ID";
                //修改到关键词文件
                foreach (DataRow item in dt_info.Rows)
                {
                    // Each value is bound as the cell's string form, so a DBNull cell becomes an
                    // empty string. dt_info must have all twelve columns named here.
                    var parms = new[]
				                    {
				                        new SQLiteParameter("@Group_ID", item["Group_ID"].ToString()),
				                        new SQLiteParameter("@AvePrice", item["AvePrice"].ToString()),
				                        new SQLiteParameter("@CanShow", item["CanShow"].ToString()),
				                        new SQLiteParameter("@ConTimes", item["ConTimes"].ToString()),
				                        new SQLiteParameter("@Hits", item["Hits"].ToString()),
				                        new SQLiteParameter("@MatchMode", item["MatchMode"].ToString()),
				                        new SQLiteParameter("@Price", item["Price"].ToString()),
				                        new SQLiteParameter("@Quality", item["Quality"].ToString()),
				                        new SQLiteParameter("@Status", item["Status"].ToString()),
				                        new SQLiteParameter("@TotalConsum", item["TotalConsum"].ToString()),
				                        new SQLiteParameter("@URL", item["URL"].ToString()),
				                        new SQLiteParameter("@ID", item["ID"].ToString()),
				                    };
                    sqllit.Add(sql);
                    sqlEntity.Add(parms);
                }

                string subsql = "SG_Myfile";
                // Only "1" selects the base table here. Any other value, "" included, gets a "_"
                // suffix, unlike InsertIntoMyFile, which maps "" to the base table.
                if (taskIndex != "1")
                    subsql = subsql + "_" + taskIndex;

                //修改到关键词任务表
                sql = "update " + subsql + " set Status=@Status,Price=@Price where (WordsID=@WordsID and GroupsID=@GroupsID)";
                foreach (DataRow item in dt_info.Rows)
                {
                    var parms = new[]
				                    {
				                        new SQLiteParameter("@Status", item["Status"].ToString()),
				                        new SQLiteParameter("@Price", item["Price"].ToString()),
				                        new SQLiteParameter("@WordsID", item["ID"].ToString()),
				                        new SQLiteParameter("@GroupsID", item["Group_ID"].ToString()),
				                    };
                    sqllit.Add(sql);
                    sqlEntity.Add(parms);
                }

                // The list holds all SG_KEYWORDS updates first, then all task-table updates, two
                // statements per input row.
                return SQLiteHelper.ExecuteSqlTran(ConnString, sqllit, sqlEntity);
            }
        }

        /// <summary>
        /// 根据检测所属的关键词更新文件信息到数据库中
        /// </summary>
        /// <returns></returns>
        public static int UpdateChkKeyWords(List<SG_Keywords> listInfo, string ConnString, string taskIndex)
        {
            lock (_lock)
            {
                var sqllit = new List<string>();
                var sqlEntity = new List<SQLiteParameter[]>();
                string sql = "UPDATE SG_KEYWORDS SET Group_ID=@Group_ID,CanShow=@CanShow,MatchMode=@MatchMode,Price=@Price,Quality=@Quality,Status=@Status,URL=@URL WHERE ID=@ID";
                //修改到关键词文件
                foreach (SG_Keywords item in listInfo)
                {
                    var parms = new[]
				                    {
				                        new SQLiteParameter("@Group_ID", item.Group_ID),
				                        new SQLiteParameter("@CanShow", item.CanShow),
				                        new SQLiteParameter("@MatchMode", item.MatchMode),
                                        new SQLiteParameter("@Price", item.Price),
                                        new SQLiteParameter("@Quality", item.Quality),
                                        new SQLiteParameter("@Status", item.Status),
                                        new SQLiteParameter("@URL", item.URL),
                                        new SQLiteParameter("@ID", item.ID),
				                    };
                    sqllit.Add(sql);
                    sqlEntity.Add(parms);
                }

                string subsql = "SG_Myfile";
                if (taskIndex != "1")
                    subsql = subsql + "_" + taskIndex;

                //修改到关键词任务表
                sql = "update " + subsql + " set Status=@Status,Price=@Price where (WordsID=@WordsID and GroupsID=@GroupsID)";
                // The second pass uses the entity values directly, matching WordsID to item.ID and
                // GroupsID to item.Group_ID.
                foreach (SG_Keywords item in listInfo)
                {
                    var parms = new[]
				                    {
				                        new SQLiteParameter("@Status", item.Status),
				                        new SQLiteParameter("@Price", item.Price),
				                        new SQLiteParameter("@WordsID", item.ID),
				                        new SQLiteParameter("@GroupsID", item.Group_ID),
				                    };
                    sqllit.Add(sql);
                    sqlEntity.Add(parms);
                }

                return SQLiteHelper.ExecuteSqlTran(ConnString, sqllit, sqlEntity);
            }
        }

        /// <summary>
        /// 清空计划表
        /// </summary>
        /// <param name="ConnString"></param>
        /// <returns></returns>
        public static int ClearPlan(string ConnString)
        {
            lock (_lock)
            {
                const string sql = "delete from SG_Plan";

                return SQLiteHelper.ExecuteNonQuery(ConnString, sql, CommandType.Text);
            }
        }

        /// <summary>
        /// 清空推广组表
        /// </summary>
        /// <param name="ConnString"></param>
        /// <returns></returns>
        public static int ClearGroup(string ConnString)
        {
            lock (_lock)
            {
                const string sql = "delete from SG_GROUP";

                return SQLiteHelper.ExecuteNonQuery(ConnString, sql, CommandType.Text);
            }
        }

        /// <summary>
        /// 清空关键词表
        /// </summary>
        /// <param name="ConnString"></param>
        /// <returns></returns>
        public static int ClearWords(string ConnString)
        {
            lock (_lock)
            {

                const string sql = "delete from SG_Keywords";

                return SQLiteHelper.ExecuteNonQuery(ConnString, sql, CommandType.Text);
            }
        }

        /// <summary>
        /// 根据PlanID删除计划，推广组，关键词信息
        /// </summary>
        /// <param name="ConnString"></param>
        /// <param name="SPlanIDList">要删除的PlanID集合</param>
        /// <returns></returns>
        public static int ClearByPlanID(string ConnString, List<string> SPlanIDList)
        {
            lock (_lock)
            {
                if (SPlanIDList == null || SPlanIDList.Count <= 0)
                {

                    ClearAllTable(ConnString);
                    // This path returns 1 whatever ClearAllTable reports.
                    return 1;
                }

                // For example, ["7","8"] becomes "7,8". The IDs are spliced into all three
                // statements without quotes.
                string strPlanIDS = "";
                foreach (var item in SPlanIDList)
                {
                    strPlanIDS = strPlanIDS + item + ",";
                }
                if (strPlanIDS != "")
                {
                    strPlanIDS = strPlanIDS.Substring(0, strPlanIDS.Length - 1).ToString();
                }

                // Keywords are deleted first because they are found through SG_Group. If the
                // groups went first, the subquery would find nothing and the keywords would stay.
                var sql1 = "delete from SG_Keywords where Group_ID in (select ID from SG_Group where Plan_ID in (" +
                           strPlanIDS + "))";
                var sql2 = "delete from SG_Group where Plan_ID in (" + strPlanIDS + ")";
                var sql3 = "delete from SG_Plan where ID in (" + strPlanIDS + ")";

                var sqllit = new List<string>();
                sqllit.Add(sql1);
                sqllit.Add(sql2);
                sqllit.Add(sql3);

                return SQLiteHelper.ExecuteSqlTran(ConnString, sqllit);
            }
        }

        /// <summary>
        /// 清空指定表
        /// </summary>
        /// <param name="ConnString"></param>
        /// <param name="tablename">表名</param>
        /// <returns></returns>
        public static int ClearTableByName(string ConnString, string tablename)
        {
            lock (_lock)
            {
                var sql = "delete from " + tablename;

                return SQLiteHelper.ExecuteNonQuery(ConnString, sql, CommandType.Text);
            }

        }

        /// <summary>
        /// 更新调度数据信息
        /// </summary>
        /// <param name="m_tasktimeinfo"></param>
        public static int UpdateTaskTimeInfo(TaskTimeInfo m_tasktimeinfo)
        {
            try
            {
                string strAccountConn = CommonHelper.GetDefaultConnString();
                var sqllist = new List<string>();
                var sqlentity = new List<SQLiteParameter[]>();
                if (m_tasktimeinfo.TaskID == 0) //新增任务信息
                {
                    // All numeric and flag values are bound as strings. BeginTime and EndTime use
                    // the "s" format, a sortable yyyy-MM-ddTHH:mm:ss text without fractions.
                    string sql = "insert into SG_TaskTime (TaskName,IsTiming,IsTodayVaile,TimingTaskType,ISAssignBeginTime,ISAssignEndTime,BeginTime,EndTime,SpaceTime,Times,IsUpdateAuto) values (@TaskName,@IsTiming,@IsTodayVaile,@TimingTaskType,@ISAssignBeginTime,@ISAssignEndTime,@BeginTime,@EndTime,@SpaceTime,@Times,@IsUpdateAuto)";
                    var parms = new[]
                                    {
                                        new SQLiteParameter("@TaskName", m_tasktimeinfo.TaskName.ToString())
                                        , new SQLiteParameter("@IsTiming", (m_tasktimeinfo.IsTiming).ToString())
                                        , new SQLiteParameter("@IsTodayVaile", (m_tasktimeinfo.IsTodayVaile).ToString())
                                        , new SQLiteParameter("@TimingTaskType", (m_tasktimeinfo.TimingTaskType).ToString()) 
                                        , new SQLiteParameter("@ISAssignBeginTime", (m_tasktimeinfo.ISAssignBeginTime).ToString())
                                        , new SQLiteParameter("@ISAssignEndTime", (m_tasktimeinfo.ISAssignEndTime).ToString())
                                        , new SQLiteParameter("@BeginTime", (m_tasktimeinfo.BeginTime.ToString("s")))
                                        , new SQLiteParameter("@EndTime", (m_tasktimeinfo.EndTime.ToString("s")))
                                        , new SQLiteParameter("@SpaceTime", (m_tasktimeinfo.SpaceTime).ToString())
                                        , new SQLiteParameter("@Times", (m_tasktimeinfo.Times).ToString())
                                        , new SQLiteParameter("@IsUpdateAuto", (m_tasktimeinfo.IsUpdateAuto).ToString())
                                    };
                    sqllist.Add(sql);
                    sqlentity.Add(parms);

                    var result = SQLiteHelper.ExecuteSqlTran(strAccountConn, sqllist, sqlentity);

                    //获取最后一个信息的主键id
                    var ds = SQLiteHelper.ExecuteDataSet(strAccountConn,
                                                         "select * from SG_TaskTime where TaskName='" +
                                                         SqlText(m_tasktimeinfo.TaskName) + "'", CommandType.Text);
                    DataTable dt = ds.Tables[0];
                    // If several rows share the name, the first returned row's TaskID is used.
                    m_tasktimeinfo.TaskID = Convert.ToInt32(dt.Rows[0]["TaskID"].ToString());

                    return result;
                }
                else
                {
                    //更新任务信息
                    string sql =
                        "update SG_TaskTime set TaskName=@TaskName,IsTiming=@IsTiming,IsTodayVaile=@IsTodayVaile,TimingTaskType=@TimingTaskType,ISAssignBeginTime=@ISAssignBeginTime,ISAssignEndTime=@ISAssignEndTime,BeginTime=@BeginTime,EndTime=@EndTime,SpaceTime=@SpaceTime,Times=@Times,IsUpdateAuto=@IsUpdateAuto where TaskID=@TaskID";
                    // The update matches on TaskID, so a changed TaskName is saved without
                    // creating a new row.
                    var parms = new[]
                                    {
                                        new SQLiteParameter("@TaskID", m_tasktimeinfo.TaskID.ToString())
                                    ,new SQLiteParameter("@TaskName", m_tasktimeinfo.TaskName.ToString()) 
                                    ,new SQLiteParameter("@IsTiming", (m_tasktimeinfo.IsTiming).ToString())
                                    ,new SQLiteParameter("@IsTodayVaile", (m_tasktimeinfo.IsTodayVaile).ToString()) 
                                    ,new SQLiteParameter("@TimingTaskType", (m_tasktimeinfo.TimingTaskType).ToString())
                                    ,new SQLiteParameter("@ISAssignBeginTime", (m_tasktimeinfo.ISAssignBeginTime).ToString())
                                    ,new SQLiteParameter("@ISAssignEndTime", (m_tasktimeinfo.ISAssignEndTime).ToString())
                                    ,new SQLiteParameter("@BeginTime", (m_tasktimeinfo.BeginTime.ToString("s")))
                                    ,new SQLiteParameter("@EndTime", (m_tasktimeinfo.EndTime.ToString("s"))) 
                                    ,new SQLiteParameter("@SpaceTime", (m_tasktimeinfo.SpaceTime).ToString())
                                    , new SQLiteParameter("@Times", (m_tasktimeinfo.Times).ToString())
                                    , new SQLiteParameter("@IsUpdateAuto", (m_tasktimeinfo.IsUpdateAuto).ToString())
                                    };
                    sqllist.Add(sql);
                    sqlentity.Add(parms);

                    return SQLiteHelper.ExecuteSqlTran(strAccountConn, sqllist, sqlentity);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 根据任务名称查询任务定义信息，如果信息不存在则返回只含任务名称的信息
        /// </summary>
        /// <param name="taskname"></param>
        /// <returns></returns>
        public static TaskTimeInfo GetTaskTimeInfoByTaskName(string taskname)
        {
            try
            {
                var m_datainfo = new TaskTimeInfo();
                string strAccountConn = CommonHelper.GetDefaultConnString();
                string sql = "select * from SG_TaskTime where TaskName='" + SqlText(taskname) + "'";
                var ds = SQLiteHelper.ExecuteDataSet(strAccountConn, sql, CommandType.Text);

                if (ds != null && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                {
                    DataTable dt = ds.Tables[0];
                    // The cell is cast to DateTime, so the column must come back typed as a date.
                    // Formatting to "yyyy-MM-dd HH:mm:ss" and parsing back drops any fraction of a
                    // second.
                    m_datainfo.BeginTime = Convert.ToDateTime(((DateTime) dt.Rows[0]["BeginTime"]).ToString("yyyy-MM-dd HH:mm:ss"));
                    m_datainfo.EndTime = Convert.ToDateTime(((DateTime)dt.Rows[0]["EndTime"]).ToString("yyyy-MM-dd HH:mm:ss"));
                    m_datainfo.ISAssignBeginTime = Convert.ToInt32(dt.Rows[0]["ISAssignBeginTime"].ToString());
                    m_datainfo.ISAssignEndTime = Convert.ToInt32(dt.Rows[0]["ISAssignEndTime"].ToString());
                    m_datainfo.IsTiming = Convert.ToInt32(dt.Rows[0]["IsTiming"].ToString());
                    m_datainfo.IsTodayVaile = Convert.ToInt32(dt.Rows[0]["IsTodayVaile"].ToString());
                    m_datainfo.IsUpdateAuto = Convert.ToInt32(dt.Rows[0]["IsUpdateAuto"].ToString());
                    m_datainfo.SpaceTime = Convert.ToInt32(dt.Rows[0]["SpaceTime"].ToString());
                    m_datainfo.TaskID = Convert.ToInt32(dt.Rows[0]["TaskID"].ToString());
                    m_datainfo.TaskName = dt.Rows[0]["TaskName"].ToString();
                    m_datainfo.Times = Convert.ToInt32(dt.Rows[0]["Times"].ToString());
                    m_datainfo.TimingTaskType = Convert.ToInt32(dt.Rows[0]["TimingTaskType"].ToString());
                }
                else
                {
                    m_datainfo.TaskName = taskname;
                }

                return m_datainfo;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取导入文件信息
        /// </summary>
        /// <returns></returns>
        public static DataTable GetMyflie(SG_MYFILE model, string ConnString)
        {
            lock (_lock)
            {
                DataSet dsResult = null;
                var sbSql = new StringBuilder();
                sbSql.Append("SELECT * FROM SG_MYFILE WHERE 1=1 ");
                if (model != null && !String.IsNullOrEmpty(model.Status.ToString()))
                {
                    sbSql.AppendFormat(" AND Status = {0} ", model.Status);
                }

                dsResult = SQLiteHelper.ExecuteDataSet(ConnString, sbSql.ToString(), CommandType.Text);

                return dsResult.Tables[0];
            }
        }

        /// <summary>
        /// 根据主键IDS关键词查询信息
        /// </summary>
        /// <param name="ids">主键IDS</param>
        /// <returns></returns>
        public static DataTable GetAllKeyWordsInfoByIDs(string ids, string ConnString)
        {
            lock (_lock)
            {
                DataSet dsResult = null;
                var sbSql = new StringBuilder();
                sbSql.Append("select * from SG_Keywords where ID in (" + ids + ")");

                dsResult = SQLiteHelper.ExecuteDataSet(ConnString, sbSql.ToString(), CommandType.Text);

                return dsResult.Tables[0];
            }
        }

        /// <summary>
        /// 根据关键词主键Ids查询所有的任务表中关键词信息
        /// </summary>
        /// <param name="ids">主键IDS</param>
        /// <returns></returns>
        public static DataTable GetAllTaskKeyWordsInfoByIDs(string ids, string ConnString, string taskIndex)
        {
            lock (_lock)
            {
                DataSet dsResult = null;
                var sbSql = new StringBuilder();
                if (taskIndex == "1")
                {
                    sbSql.Append("select * from SG_MYFILE where WordsID in (" + ids + ")");
                }
                else
                {
                    sbSql.Append("select * from SG_MYFILE_" + taskIndex.ToString() + " where WordsID in (" + ids + ")");
                }
                dsResult = SQLiteHelper.ExecuteDataSet(ConnString, sbSql.ToString(), CommandType.Text);

                return dsResult.Tables[0];
            }
        }

        /// <summary>
        /// 移除关键词任务
        /// </summary>
        /// <param name="wordId"></param>
        /// <returns></returns>
        public static bool RemoveTaskWords(string wordId, string ConnString, int iIndex)
        {
            lock (_lock)
            {
                if (String.IsNullOrEmpty(wordId))
                    return false;

                string sql;
                if (iIndex == 1)
                {
                    sql = string.Format("DELETE FROM SG_MYFILE WHERE WordsID IN ({0})", wordId);
                }
                else
                {
                    sql = string.Format("DELETE FROM SG_MYFILE_" + iIndex.ToString() + " WHERE WordsID IN ({0})", wordId);
                }
                int result = SQLiteHelper.ExecuteNonQuery(ConnString, sql, CommandType.Text);
                return result > 0;
            }
        }

        /// <summary>
        /// 更新关键词排名任务PC端的最小排名
        /// </summary>
        /// <param name="wordId">关键词Id</param>
        /// <param name="rank">最小排名</param>
        /// <param name="ConnString">数据库连接字符串</param>
        /// <returns></returns>
        public static bool UpdatePCRank(Int64 wordId, int rank, string ConnString)
        {
            lock (_lock)
            {
                if (wordId == 0)
                    return false;

                // Every SG_MYFILE row with this WordsID gets the same rank, whatever its group.
                string sql = string.Format("UPDATE SG_MYFILE SET Rank={0} WHERE WordsID = {1}", rank, wordId);
                int result = SQLiteHelper.ExecuteNonQuery(ConnString, sql, CommandType.Text);
                return result > 0;
            }
        }

        /// <summary>
        /// 更新关键词排名任务PC端当前排名
        /// </summary>
        /// <param name="wordId">关键词Id</param>
        /// <param name="rank">当前排名</param>
        /// <param name="ConnString">数据库连接字符串</param>
        /// <returns></returns>
        public static bool UpdateCurrentRank(Int64 wordId, int rank, string ConnString)
        {
            lock (_lock)
            {
                if (wordId == 0)
                    return false;

                string sql = string.Format("UPDATE SG_MYFILE SET CurrentRank={0} WHERE WordsID = {1}", rank, wordId);
                int result = SQLiteHelper.ExecuteNonQuery(ConnString, sql, CommandType.Text);
                return result > 0;
            }
        }

        /// <summary>
        /// 修改提交的关键词文件及关键词数据
        /// </summary>
        /// <param name="list"></param>
        /// <param name="ConnString"></param>
        /// <returns></returns>
        public static int UpdateAdjustPriceInfo(List<SG_Keywords> list, string ConnString, string sgTable)
        {
            lock (_lock)
            {
                const string sql1 = "UPDATE SG_KEYWORDS SET Price=@Price WHERE ID=@ID";
                var listParams = new List<SQLiteParameter[]>();
                // sgTable is used as given; unlike UpdateKeywords, there is no skip for an empty
                // name.
                var subSql = string.Format("UPDATE {0} SET Price=@Price WHERE WordsID=@WordsID", sgTable);
                foreach (var item in list)
                {
                    var parms = new[]
				                    {
				                        new SQLiteParameter("@Price", item.CurrentPrice),
				                        new SQLiteParameter("@WordsID", item.ID),
				                    };

                    listParams.Add(parms);
                }

                // The task table is updated first, with parameters named for WordsID.
                int result = SQLiteHelper.ExecuteNonQuery(ConnString, subSql, CommandType.Text, listParams);

                // The list is emptied and rebuilt because the SG_KEYWORDS statement uses @ID
                // rather than @WordsID.
                listParams.Clear();

                foreach (var item in list)
                {
                    var parms = new[]
				                    {
				                        new SQLiteParameter("@Price", item.CurrentPrice),
				                        new SQLiteParameter("@ID", item.ID),
				                    };
                    listParams.Add(parms);
                }

                result += SQLiteHelper.ExecuteNonQuery(ConnString, sql1, CommandType.Text, listParams);
                return result;
            }
        }

        /// <summary>
        /// 修改账户域名
        /// </summary>
        /// <param name="loginName">账户名</param>
        /// <param name="cite">域名</param>
        /// <returns></returns>
        public static bool ChangeCite(string loginName, string cite)
        {
            lock (_lock)
            {
                if (String.IsNullOrEmpty(loginName)
                    || string.IsNullOrEmpty(cite))
                    return false;

                const string sql = "UPDATE SG_ACCOUNT SET DOMAINS=@Domains WHERE LOGINNAME = @LoginName";
                var parms = new[]
                                {
                                    new SQLiteParameter("@Domains", cite)
                                    , new SQLiteParameter("@LoginName", loginName)
                                };
                int result = SQLiteHelper.ExecuteNonQuery(CommonHelper.GetAccountConnString(), sql, CommandType.Text, parms);
                return result > 0;
            }
        }

        /// <summary>
        /// 查询关键词重复分组后的结果集
        /// </summary>
        /// <param name="ConnString"></param>
        /// <param name="iIndex"></param>
        /// <param name="sortname"></param>
        /// <returns></returns>
        public static DataTable GetDisTinctTaskByPrice(string ConnString, int iIndex, string sortname)
        {
            lock (_lock)
            {
                string tableName = "";
                if (iIndex == 1)
                {
                    tableName = "SG_MYFILE";
                }
                else
                {
                    tableName = "SG_MYFILE_" + iIndex.ToString();
                }

                string sql = "";
                if (sortname == "asc")
                {
                    // For example, word rows priced 1.2 and 0.8 give curPrice 0.8 here, or 1.2
                    // from the Max branch. A word that appears once is left out.
                    sql = "select words,Min(Price) as curPrice from " + tableName + " group by words having count(1)>=2";
                }
                else
                {
                    sql = "select words,Max(Price) as curPrice from " + tableName + " group by words having count(1)>=2";
                }
                var result = SQLiteHelper.ExecuteDataSet(ConnString, sql.ToString(), CommandType.Text);

                return result.Tables[0];
            }
        }

        /// <summary>
        /// 查询关键词重复分组后的结果集
        /// </summary>
        /// <param name="ConnString"></param>
        /// <param name="iIndex"></param>
        /// <param name="sortname"></param>
        /// <returns></returns>
        public static DataTable GetDisTinctTaskByQuality(string ConnString, int iIndex, string sortname)
        {
            lock (_lock)
            {
                string tableName = "";
                if (iIndex == 1)
                {
                    tableName = "SG_MYFILE";
                }
                else
                {
                    tableName = "SG_MYFILE_" + iIndex.ToString();
                }

                string sql = "";
                if (sortname == "asc")
                {
                    // The left join keeps task rows without a keyword; they still count toward
                    // count(1)>=2, but their null Quality is ignored by Min and Max.
                    sql = "select " + tableName + ".words,Min(SG_Keywords.Quality) as curQuality from " + tableName + " left join SG_Keywords on " + tableName + ".WordsID=SG_Keywords.ID group by " + tableName + ".words having count(1)>=2";
                }
                else
                {
                    sql = "select " + tableName + ".words,Max(SG_Keywords.Quality) as curQuality from " + tableName + " left join SG_Keywords on " + tableName + ".WordsID=SG_Keywords.ID group by " + tableName + ".words having count(1)>=2";
                }
                var result = SQLiteHelper.ExecuteDataSet(ConnString, sql.ToString(), CommandType.Text);

                return result.Tables[0];
            }
        }

        /// <summary>
        /// 移出重复主任务中的关键词，不含优等质量度
        /// </summary>
        /// <param name="ConnString"></param>
        /// <param name="iIndex"></param>
        /// <param name="dtinfo"></param>
        public static void RemoveAllDistinctTask(string ConnString, int iIndex, DataTable dtinfo)
        {
            lock (_lock)
            {
                string tablename = "";
                if (iIndex == 1)
                {
                    tablename = "SG_MYFILE";
                }
                else
                {
                    tablename = "SG_MYFILE_" + iIndex.ToString();
                }

                var sqllit = new List<string>();
                var sqlEntity = new List<SQLiteParameter[]>();
                if (dtinfo != null && dtinfo.Rows.Count > 0)
                {
                    for (int i = 0; i < dtinfo.Rows.Count; i++)
                    {
                        // For example, with rows (Words "x", WordsID 5) and ("x", 9), a dtinfo row
                        // of wordID 5 and wordName "x" removes the row with WordsID 9.
                        sqllit.Add("delete from " + tablename + " where WordsID<>@WordsID and Words=@Words");
                        sqlEntity.Add(new[]
                                          {
                                              new SQLiteParameter("@WordsID", dtinfo.Rows[i]["wordID"].ToString()),
                                              new SQLiteParameter("@Words", dtinfo.Rows[i]["wordName"].ToString()), 
                                          });
                    }
                }
                // The helper is called even when dtinfo is null or empty, in which case both lists
                // are empty. Its result is not used.
                SQLiteHelper.ExecuteSqlTran(ConnString, sqllit, sqlEntity);
                GC.Collect();
            }
        }

        #endregion 获取信息

        #region 成员属性

        /// <summary>
        /// One monitor shared by every locking method in this class. Because C# locks can be
        /// re-entered on the same thread, a locked method can call another, as InsertIntoMyFile
        /// does with GetAllMyFileInfo.
        /// </summary>
        private static readonly object _lock = new object();

        #endregion

        #region 公共方法

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value">原始字符串</param>
        /// <returns>转义后的字符串</returns>
        private static string SqlText(string value)
        {
            // Null is passed through as null, and each single quote is doubled, so "a'b" becomes
            // "a''b". This only affects values placed inside quoted literals; numbers and IDs
            // spliced in unquoted are not changed by it.
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion
    }
}
