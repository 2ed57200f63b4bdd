/*
 * Lists four directions counterclockwise from Right as values zero to three, plus None.
 */
using UnityEngine;

namespace Core
{
    public enum Direction
    {
        Right,
        Up,
        Left,
        Down,
        None
    }
}
