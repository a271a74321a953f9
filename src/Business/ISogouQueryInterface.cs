/*
 * Pairs an object-in, object-out query method with a completion handler for the work-item result.
 */
namespace TelteTor.Business
{
    interface ISogouQueryInterface
    {
        object SogouQueryInterface(object obj);

        void SogouQueryFinishInterface(SmartThreadPool.IWorkItemResult wir);
    }
}
