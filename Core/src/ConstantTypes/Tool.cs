using UnityEngine;

namespace Core.ConstantTypes
{
    /// <summary>
    /// Base of the tool tuning assets.
    /// </summary>
    public class Tool : ScriptableObject
    {
    }
}
