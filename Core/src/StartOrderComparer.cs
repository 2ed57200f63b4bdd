/*
 * Orders UpdateManager entries by ascending StartOrder. It returns 0 only for the very same entry,
 * and equal StartOrders on different entries compare as 1, so a binary search matches only that
 * same entry.
 */
using System.Collections.Generic;

namespace Core
{
    class StartOrderComparer : IComparer<UpdateManager.Entry>
    {
        public static readonly StartOrderComparer Default = new StartOrderComparer();

        public int Compare(UpdateManager.Entry x, UpdateManager.Entry y)
        {
            if (x == y)
            {
                return 0;
            }
            if (x.StartOrder < y.StartOrder)
            {
                return -1;
            }
            return 1;
        }
    }
}
