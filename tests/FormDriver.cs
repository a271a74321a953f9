using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace TelteTor.Tests
{
    /// <summary>
    /// Drives a form of the program as a user would: reads its designer fields, clicks its
    /// buttons, and pumps the message loop until a condition holds.
    /// </summary>
    static class FormDriver
    {
        public static T Get<T>(object owner, string field)
        {
            FieldInfo info = owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            return (T)info.GetValue(owner);
        }

        public static object Call(object owner, string method, params object[] args)
        {
            MethodInfo info = owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            return info.Invoke(owner, args);
        }

        /// <summary>
        /// Acts on the next form of type T that opens, from a timer of this thread, so that it
        /// also acts inside the message loop of a modal dialog.
        /// </summary>
        public static void WhenShown<T>(Action<T> act) where T : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form is T && form.Visible)
                    {
                        timer.Dispose();
                        act((T)form);
                        return;
                    }
                }
            };
            timer.Start();
        }

        /// <summary>Pumps messages until the condition holds; false after the timeout.</summary>
        public static bool WaitUntil(Func<bool> condition, int timeoutMs = 60000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                if (condition())
                {
                    return true;
                }
                Thread.Sleep(20);
            }
            return condition();
        }
    }
}
