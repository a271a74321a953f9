namespace TelteTor.ServiceOperator
{
    /// <summary>
    /// Marks a task that is queued on a thread pool.
    /// </summary>
    public interface IQueueable
    {
    }
}
