/*
 * Declares single and batch UpgatedKeyWord operations, both taking and returning nothing.
 */
namespace TelteTor.Interface
{
    interface IUpgated
    {
        void UpgatedKeyWord();
        void BatchUpgatedKeyWord();
    }
}
