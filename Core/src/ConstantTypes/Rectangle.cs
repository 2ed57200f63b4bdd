/*
 * Serializable rectangle with public X, Y, Width and Height; each read of Position builds a new
 * Vector2 from X and Y.
 */
using UnityEngine;

namespace Core.ConstantTypes
{
    [System.Serializable]
    public class Rectangle
    {
        public float X;
        public float Y;
        public float Width;
        public float Height;

        public Vector2 Position { get { return new Vector2(X, Y); } }
    }
}
