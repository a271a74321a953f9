/*
 * Runs a queue of login steps in the order they were added and reports OK only if every step
 * returned OK.
 */
using System.Collections.Generic;

namespace TelteTor.Helper
{
    class LoginFuncExecDeque
    {
        public delegate System.Net.HttpStatusCode LoginDelegate();
        private Queue<LoginDelegate> m_delegateLogin = new Queue<LoginDelegate>();
        public void Clear()
        {
            m_delegateLogin.Clear();
        }
        public void AddLoginDelege(LoginDelegate loginDelegate)
        {
            m_delegateLogin.Enqueue(loginDelegate);
        }
        /// <summary>
        /// An empty queue returns NotFound. At the first non-OK step the loop stops and returns
        /// NotFound, collapsing any code to that value; the failed step has already been removed,
        /// and the steps after it stay queued until Clear or the next Exec.
        /// </summary>
        public System.Net.HttpStatusCode Exec()
        {
            System.Net.HttpStatusCode tag = System.Net.HttpStatusCode.NotFound;
            while (m_delegateLogin.Count>0)
            {
                LoginDelegate dele = m_delegateLogin.Dequeue();
                System.Net.HttpStatusCode code = dele.Invoke();
                if(code == System.Net.HttpStatusCode.OK)
                {
                    tag = System.Net.HttpStatusCode.OK;
                }
                else
                {
                    tag = System.Net.HttpStatusCode.NotFound;
                    break;
                }
            }
            return tag;
        }
    }
}
