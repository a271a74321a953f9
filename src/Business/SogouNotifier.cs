namespace TelteTor.Business
{
    /// <summary>
    /// Carries the notices of a Sogou task (progress, results, exceptions) to whoever listens.
    /// </summary>
    public class SogouNotifier
    {
    }
}
