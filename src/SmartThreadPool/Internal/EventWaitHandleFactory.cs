/*
 * Creates the pool's wait events: an auto-reset event that starts unsignaled, and a manual-reset
 * event whose initial state the caller chooses.
 */
using System.Threading;
using System.Security.Permissions;
using System.Runtime.InteropServices.ComTypes;

namespace SmartThreadPool.Internal
{
	public static class EventWaitHandleFactory
	{
		public static AutoResetEvent CreateAutoResetEvent()
		{
			AutoResetEvent aren = new AutoResetEvent(false);

			return aren;
		}

		public static ManualResetEvent CreateManualResetEvent(bool initialState)
		{
			ManualResetEvent mren = new ManualResetEvent(initialState);

			return mren;
		}
	}
}
