/*
 * Holds two integer settings, ExitType and IsPrompt, as plain get/set properties with no
 * validation; both start at 0.
 */
namespace TelteTor.Model
{
    public class SysCloseSetInfo
    {
        private int _ExitType;
        private int _IsPrompt;

        public int ExitType
        {
            get { return _ExitType; }
            set { _ExitType = value; }
        }
        public int IsPrompt
        {
            get { return _IsPrompt; }
            set { _IsPrompt = value; }
        }
    }
}
