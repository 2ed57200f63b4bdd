/*
 * Enemy subtype that adds no fields or behavior of its own.
 */
using UnityEngine;

namespace Core.ConstantTypes.Enemies
{
    public class DeerJenny : Enemy
    {
    }
}
