/*
 * Sorts update entries by ascending UpdateOrder through one shared, stateless Default instance.
 */
using System.Collections;
using System.Collections.Generic;

namespace Core
{
    class UpdateOrderComparer : IComparer<UpdateManager.Entry>
    {
        public static readonly UpdateOrderComparer Default = new UpdateOrderComparer();

        public int Compare(UpdateManager.Entry x, UpdateManager.Entry y)
        {
            if (x == y)
                return 0;

            if (x.UpdateOrder < y.UpdateOrder)
                return -1;

            // Also reached when UpdateOrder is equal, so two entries compare as zero only when x
            // == y.
            return 1;
        }
    }
}
