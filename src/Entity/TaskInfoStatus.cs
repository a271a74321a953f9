/*
 * Holds task status codes as int constants; Ready is 0, which matches an int's default value.
 */
namespace TelteTor.Entity
{
    public struct TaskInfoStatus
    {
        public const int Run = 1;
        public const int Pause = 2;
        public const int Abort = 3;
        public const int Complete = 4;
        public const int Ready = 0;
    }
}
