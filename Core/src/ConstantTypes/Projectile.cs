using UnityEngine;

namespace Core.ConstantTypes
{
    /// <summary>
    /// Base of the projectile tuning assets.
    /// </summary>
    public class Projectile : ScriptableObject
    {
    }
}
