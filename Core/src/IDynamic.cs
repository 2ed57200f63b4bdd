/*
 * Declares a single Remove operation for objects that can be removed.
 */
using UnityEngine;

namespace Core
{
    public interface IDynamic
    {
        void Remove();
    }
}
