/*
 * Declares one rank check that reports its outcome as a boolean.
 */
using TelteTor.Core;
using TelteTor.Entity;

namespace TelteTor.Interface
{
    interface IRank
    {
        bool CheckRank();
    }
}
