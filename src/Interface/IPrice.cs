/*
 * Declares single and batch price updates, both taking and returning nothing.
 */
namespace TelteTor.Interface
{
    interface IPrice
    {
        void UpdatePrice();
        void BatchUpdatePrice();
    }
}
