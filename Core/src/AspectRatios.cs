/*
 * Names five screen aspect ratios, ordered from narrowest to widest.
 */
using UnityEngine;

namespace Core
{
    public enum AspectRatios
    {
        Aspect5By4,
        Aspect4By3,
        Aspect3By2,
        Aspect16By10,
        Aspect16By9,
    }
}
