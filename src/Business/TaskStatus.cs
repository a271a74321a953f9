namespace TelteTor.Business
{
    /// <summary>
    /// 任务状态，存于 TaskInfo.Status；调用方也直接比较 1、2、3。Stop 是暂停。
    /// </summary>
    public enum TaskStatus
    {
        Ready = 0,
        Run = 1,
        Stop = 2,
        Cancel = 3,
        Completed = 4
    }
}
