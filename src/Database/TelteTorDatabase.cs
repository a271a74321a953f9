/*
 * Extends the SQLite file setup with four advertising tables. For a freshly created file it also
 * runs an initial data load through QuerySogouDataBusiness on the shared SmartThreadPool. The
 * business object's progress, completion and relogin notifications are re-raised through this
 * class's own three events, so UI code subscribes here rather than to each business instance.
 * Callers construct the object, which fills the table scripts, then subscribe, then call Create.
 * Update later reruns the query against a connection string built from the login item, using a
 * caller-supplied ID list.
 */
namespace TelteTor.Database
{
    using TelteTor.Business;
    using TelteTor.Entity;
    using TelteTor.Helper;
    using TelteTor.Login;
    using SmartThreadPool;
    using System;
    using System.Collections.Generic;
    using System.Threading;

    public class TelteTorDatabase : BaseDatabase
    {
        private ReadSocketVisory _readVisory;
        private ReadSocketVisory _readVisoryIsEnd;
        private SmartThreadPool _smartThreadPool;
        private ReloginSocketVisory _reloginSocketVisory;

        /// <summary>
        /// The accessors update the delegate field without a lock. Each pass combines the handler
        /// into the value last read, and CompareExchange stores the result only if the field still
        /// holds that value. Otherwise the loop retries with the newer delegate, so concurrent
        /// subscriptions are not lost.
        /// </summary>
        public event ReadSocketVisory OnReadVisory
        {
            add
            {
                ReadSocketVisory expected;
                ReadSocketVisory current = this._readVisory;
                do
                {
                    expected = current;
                    ReadSocketVisory changed = (ReadSocketVisory) Delegate.Combine(expected, value);
                    current = Interlocked.CompareExchange<ReadSocketVisory>(ref this._readVisory, changed, expected);
                }
                while (current != expected);
            }
            // Removal uses the same retry loop with Delegate.Remove. Removing a handler that was
            // never added leaves the field unchanged.
            remove
            {
                ReadSocketVisory expected;
                ReadSocketVisory current = this._readVisory;
                do
                {
                    expected = current;
                    ReadSocketVisory changed = (ReadSocketVisory) Delegate.Remove(expected, value);
                    current = Interlocked.CompareExchange<ReadSocketVisory>(ref this._readVisory, changed, expected);
                }
                while (current != expected);
            }
        }

        /// <summary>
        /// Signals that a load has finished. Create raises it directly with "GroupPlanWords" when
        /// the file already existed.
        /// </summary>
        public event ReadSocketVisory OnReadVisoryIsEnd
        {
            add
            {
                ReadSocketVisory expected;
                ReadSocketVisory current = this._readVisoryIsEnd;
                do
                {
                    expected = current;
                    ReadSocketVisory changed = (ReadSocketVisory) Delegate.Combine(expected, value);
                    current = Interlocked.CompareExchange<ReadSocketVisory>(ref this._readVisoryIsEnd, changed, expected);
                }
                while (current != expected);
            }
            remove
            {
                ReadSocketVisory expected;
                ReadSocketVisory current = this._readVisoryIsEnd;
                do
                {
                    expected = current;
                    ReadSocketVisory changed = (ReadSocketVisory) Delegate.Remove(expected, value);
                    current = Interlocked.CompareExchange<ReadSocketVisory>(ref this._readVisoryIsEnd, changed, expected);
                }
                while (current != expected);
            }
        }

        public TelteTorDatabase(SmartThreadPool smartPool)
        {
            this._smartThreadPool = smartPool;
            // The table scripts must be in place before Create, since BaseDatabase.CreateTable
            // iterates them when a new file is made.
            this.SetCreateTableSql();
        }

        public void Create(string path, string file, string pwd, LoginItem logItem)
        {
            // base.Create sets ConnString and IsNew. IsNew is true only if this call created the
            // file.
            base.Create(path, file, pwd);
            if (base.IsNew)
            {
                this.InitDatabaseData(logItem);
            }
            else if (this._readVisoryIsEnd != null)
            {
                // An existing file gets no initial load, so listeners receive the completion
                // signal at once instead of waiting for a query that never starts.
                this._readVisoryIsEnd("GroupPlanWords");
            }
        }

        /// <summary>
        /// Fills the new file at ConnString, passing an empty ID list. Handlers are attached before
        /// QuerySogouData so that notifications raised during the call reach them.
        /// </summary>
        private void InitDatabaseData(LoginItem logItem)
        {
            QuerySogouDataBusiness business = new QuerySogouDataBusiness(this._smartThreadPool, logItem);
            business.OnReadVisory += new QuerySogouDataBusiness.ReadSocketVisory(this.ReturnVisoryMessage);
            business.OnReadVisoryIsEnd += new QuerySogouDataBusiness.ReadSocketVisory(this.ReturnVisoryMessageIsEnd);
            business.OnReloginSocketVisory += new QuerySogouDataBusiness.ReloginSocketVisory(this.ReturnReloginSocketVisory);
            business.QuerySogouData(base.ConnString, new List<string>());
        }

        /// <summary>
        /// Forwards business-level progress messages to OnReadVisory subscribers. If there are no
        /// subscribers, the message is dropped.
        /// </summary>
        private void ReturnVisoryMessage(object supermessage)
        {
            if (this._readVisory != null)
            {
                this._readVisory(supermessage);
            }
        }

        /// <summary>
        /// Forwards the business object's completion message to OnReadVisoryIsEnd subscribers
        /// unchanged.
        /// </summary>
        private void ReturnVisoryMessageIsEnd(object supermessage)
        {
            if (this._readVisoryIsEnd != null)
            {
                this._readVisoryIsEnd(supermessage);
            }
        }

        /// <summary>
        /// Relogin notifications use the same lock-free add/remove loop as the read events.
        /// </summary>
        public event ReloginSocketVisory OnReloginSocketVisory
        {
            add
            {
                ReloginSocketVisory expected;
                ReloginSocketVisory current = this._reloginSocketVisory;
                do
                {
                    expected = current;
                    ReloginSocketVisory changed = (ReloginSocketVisory) Delegate.Combine(expected, value);
                    current = Interlocked.CompareExchange<ReloginSocketVisory>(ref this._reloginSocketVisory, changed, expected);
                }
                while (current != expected);
            }
            remove
            {
                ReloginSocketVisory expected;
                ReloginSocketVisory current = this._reloginSocketVisory;
                do
                {
                    expected = current;
                    ReloginSocketVisory changed = (ReloginSocketVisory) Delegate.Remove(expected, value);
                    current = Interlocked.CompareExchange<ReloginSocketVisory>(ref this._reloginSocketVisory, changed, expected);
                }
                while (current != expected);
            }
        }

        /// <summary>
        /// Relays the business object's relogin request to subscribers; it carries no data.
        /// </summary>
        private void ReturnReloginSocketVisory()
        {
            if (this._reloginSocketVisory != null)
            {
                this._reloginSocketVisory();
            }
        }

        /// <summary>
        /// Creates the tables in list order. SG_GROUP.Plan_ID and SG_Keywords.Group_ID hold parent
        /// IDs without declared foreign keys, and SG_MYFILE uses KeyID as its own integer key.
        /// </summary>
        private void SetCreateTableSql()
        {
            base.InitTableSql = new List<string>();
            base.InitTableSql.Add("CREATE TABLE \"SG_PLAN\" (\"Budget\" DOUBLE, \"ID\" INTEGER PRIMARY KEY NOT NULL UNIQUE, \"Name\" TEXT, \"Status\" VARCHAR, \"Hits\" INTEGER, \"UnionPrice\" DOUBLE, \"ShowProb\" VARCHAR, \"Regions\" TEXT, \"Schedule\" TEXT, \"NegativeWords\" TEXT, \"ExactNegativeWords\" TEXT, \"JoinUnion\" SMALLINT,\"MobilePriceRate\" DOUBLE)");
            base.InitTableSql.Add("CREATE TABLE \"SG_GROUP\" (\"Plan_ID\" INTEGER, \"HitPrice\" DOUBLE, \"Hits\" INTEGER, \"ID\" INTEGER PRIMARY KEY NOT NULL UNIQUE, \"Name\" TEXT, \"Price\" DOUBLE, \"Status\" SMALLINT, \"UnionPrice\" DOUBLE)");
            base.InitTableSql.Add("CREATE TABLE \"SG_Keywords\" (\"Group_ID\" INTEGER, \"AvePrice\" DOUBLE, \"CanShow\" SMALLINT, \"ConTimes\" INTEGER, \"Hits\" INTEGER, \"ID\" INTEGER PRIMARY KEY NOT NULL UNIQUE, \"MatchMode\" SMALLINT, \"Price\" DOUBLE, \"Quality\" DOUBLE, \"Status\" SMALLINT, \"TotalConsum\" DOUBLE, \"URL\" TEXT, \"Words\" TEXT)");
            base.InitTableSql.Add("CREATE TABLE \"SG_MYFILE\" (\"KeyID\" integer PRIMARY KEY ,\"Words\" TEXT, \"WordsID\" INT , \"Plans\" TEXT, \"PlansID\" INT, \"Groups\" TEXT, \"GroupsID\" INT, \"Status\" INT, \"Price\" DOUBLE, \"Rank\" INTEGER, \"PreRankInfo\" VARCHAR, \"NextRankInfo\" VARCHAR, \"HistoryBest\" VARCHAR, \"CurrentPrice\" DOUBLE, \"CurrentRank\" INTEGER,\"Layout\" SMALLINT)");
        }

        /// <summary>
        /// Path, file and pwd are not used here; the target connection string is rebuilt from
        /// logItem with file name "TelteTor.sqlite" and an empty third argument, so it must point at
        /// the same file Create opened.
        /// </summary>
        public void Update(string path, string file, string pwd, LoginItem logItem, List<string> SPlanIDList)
        {
            CommonHelper.GetDefaultConnString();
            // Each call builds a new business object and attaches the same forwarding handlers, so
            // updates report through the same events as the initial load.
            QuerySogouDataBusiness business = new QuerySogouDataBusiness(this._smartThreadPool, logItem);
            business.OnReadVisory += new QuerySogouDataBusiness.ReadSocketVisory(this.ReturnVisoryMessage);
            business.OnReadVisoryIsEnd += new QuerySogouDataBusiness.ReadSocketVisory(this.ReturnVisoryMessageIsEnd);
            business.OnReloginSocketVisory += new QuerySogouDataBusiness.ReloginSocketVisory(this.ReturnReloginSocketVisory);
            // SPlanIDList is passed to the query unchanged, unlike the empty list used for the
            // initial load.
            business.QuerySogouData(CommonHelper.GetDataBaseConnString(logItem, "TelteTor.sqlite", ""), SPlanIDList);
        }

        /// <summary>
        /// Handlers receive an untyped message. For the completion event raised by Create, the
        /// message is the string "GroupPlanWords".
        /// </summary>
        public delegate void ReadSocketVisory(object messageType);

        /// <summary>
        /// Takes no arguments; it only signals that a relogin is needed.
        /// </summary>
        public delegate void ReloginSocketVisory();
    }
}
