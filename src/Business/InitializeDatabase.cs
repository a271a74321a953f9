/*
 * Creates or updates a per-account SQLite database for a login and passes the database's progress,
 * completion and reconnect events on to this class's own subscribers. InitDatabase and
 * UpdateDatabase both store the login and pool in fields, derive the account folder from the login
 * name, build a new database object, attach three forwarding handlers, and then call Create or
 * Update.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TelteTor.Business
{
    public class InitializeDatabase
    {

        public delegate void ReadSocketVisory(object messageType);
        public delegate void ReloginSocketVisory();

        /// <summary>
        /// Overwritten on every public call; the private helpers read these fields, so they depend
        /// on the public method setting them first.
        /// </summary>
        private TelteTor.Login.LoginItem login;
        private SmartThreadPool.SmartThreadPool pool;

        public void InitDatabase(TelteTor.Login.LoginItem login, SmartThreadPool.SmartThreadPool pool)
        {
            // A null login or empty name returns at once, and no event is raised, so subscribers
            // get no signal at all.
            if (login == null || string.IsNullOrEmpty(login.LoginName))
                return;

            this.login = login;
            this.pool = pool;

            NewTelteTorDatabase();
        }
        private void NewTelteTorDatabase()
        {
            string pathAccount = string.Empty;
            if (login.LoginName.Contains('@'))
            {
                // Only the text before the first '@' is kept, so "user@host" becomes the folder
                // "user".
                pathAccount = login.LoginName.Split('@')[0];
            }
            else
            {
                pathAccount = login.LoginName;
            }

            string dbFilePath = string.Format("{0}\\{1}", "Account", pathAccount);

            TelteTor.Database.TelteTorDatabase db = new TelteTor.Database.TelteTorDatabase(pool);
            // Handlers are attached before Create runs, so events raised during creation still
            // reach this class.
            db.OnReadVisory += new TelteTor.Database.TelteTorDatabase.ReadSocketVisory(ReturnVisoryMessage);
            db.OnReadVisoryIsEnd += new TelteTor.Database.TelteTorDatabase.ReadSocketVisory(ReturnVisoryMessageIsEnd);
            //增加重连
            db.OnReloginSocketVisory += new TelteTor.Database.TelteTorDatabase.ReloginSocketVisory(ReturnReloginSocketVisory);

            // The file name is fixed, so each account folder holds a single TelteTor.sqlite.
            db.Create(dbFilePath, "TelteTor.sqlite", string.Empty, login);
        }

        /// <summary>
        /// 返回数据库进度
        /// </summary>
        public event ReadSocketVisory OnReadVisory;
        public event ReadSocketVisory OnReadVisoryIsEnd;

        /// <summary>
        /// 返回数据库
        /// </summary>
        private void ReturnVisoryMessage(object supermessage)
        {
            // Forwarding is skipped when nobody has subscribed, because invoking a null event
            // would throw.
            if (OnReadVisory != null)
            {
                OnReadVisory(supermessage);
            }
        }

        private void ReturnVisoryMessageIsEnd(object supermessage)
        {
            if (OnReadVisoryIsEnd != null)
            {
                OnReadVisoryIsEnd(supermessage);
            }
        }

        /// <summary>
        /// 重连
        /// </summary>
        public event ReloginSocketVisory OnReloginSocketVisory;

        private void ReturnReloginSocketVisory()
        {
            if (OnReloginSocketVisory != null)
            {
                OnReloginSocketVisory();
            }
        }

        /// <summary>
        /// Uses the same guard and field assignment as InitDatabase; SPlanIDList is passed on to
        /// Update unchanged.
        /// </summary>
        public void UpdateDatabase(TelteTor.Login.LoginItem login, SmartThreadPool.SmartThreadPool pool, List<string> SPlanIDList)
        {
            if (login == null || string.IsNullOrEmpty(login.LoginName))
                return;

            this.login = login;
            this.pool = pool;

            UpdateTelteTorDatabase(SPlanIDList);
        }


        private void UpdateTelteTorDatabase(List<string> SPlanIDList)
        {
            string pathAccount = string.Empty;
            if (login.LoginName.Contains('@'))
            {
                // This must derive the folder exactly as NewTelteTorDatabase does, or an update
                // would target a different database than the one that was created.
                pathAccount = login.LoginName.Split('@')[0];
            }
            else
            {
                pathAccount = login.LoginName;
            }

            string dbFilePath = string.Format("{0}\\{1}", "Account", pathAccount);

            // Each call builds a fresh database object, and every one of them forwards to the same
            // events on this class.
            TelteTor.Database.TelteTorDatabase db = new TelteTor.Database.TelteTorDatabase(pool);
            db.OnReadVisory += new TelteTor.Database.TelteTorDatabase.ReadSocketVisory(ReturnVisoryMessage);
            db.OnReadVisoryIsEnd += new TelteTor.Database.TelteTorDatabase.ReadSocketVisory(ReturnVisoryMessageIsEnd);
            //增加重连
            db.OnReloginSocketVisory += new TelteTor.Database.TelteTorDatabase.ReloginSocketVisory(ReturnReloginSocketVisory);

            db.Update(dbFilePath, "TelteTor.sqlite", string.Empty, login, SPlanIDList);
        }
    }
}
