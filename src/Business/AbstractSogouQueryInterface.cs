using TelteTor.Login;

namespace TelteTor.Business
{
    /// <summary>
    /// Base of the Sogou query tasks run on SmartThreadPool: the worker, its completion callback,
    /// and what every task is handed (the database and the login).
    /// </summary>
    abstract class AbstractSogouQueryInterface : ISogouQueryInterface
    {
        public delegate void ThreadExecEventHandler(object obj);

        public string CONN_STRING = string.Empty;
        public readonly string SUCCESS_STRING = "success";
        public LoginItem TokenItem { get; set; }

        public abstract object SogouQueryInterface(object obj);

        public abstract void SogouQueryFinishInterface(SmartThreadPool.IWorkItemResult wir);
    }
}
