using UnityEngine;

namespace Core.ConstantTypes.Enemies
{
    /// <summary>
    /// Base of the enemy tuning assets.
    /// </summary>
    public class Enemy : ScriptableObject
    {
    }
}
