using UnityEngine;

namespace Core.ConstantTypes
{
    /// <summary>
    /// Base of the pushable tuning assets.
    /// </summary>
    public class Pushable : ScriptableObject
    {
    }
}
