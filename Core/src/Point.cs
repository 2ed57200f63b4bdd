/*
 * Integer X and Y pair with value equality. Equals(object), == and != all route through
 * Equals(Point), so every comparison checks both fields the same way, and equal points give equal
 * hashes.
 */
using System;

namespace Core
{
    /// <summary>
    /// A tile or room position. Compares by value, so it can key a dictionary.
    /// </summary>
    public struct Point : IEquatable<Point>
    {
        public int X;
        public int Y;

        public Point(int x, int y)
        {
            this.X = x;
            this.Y = y;
        }

        public bool Equals(Point other)
        {
            return X == other.X && Y == other.Y;
        }

        public override bool Equals(object obj)
        {
            return obj is Point && Equals((Point)obj);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(X, Y);
        }

        public static bool operator ==(Point a, Point b)
        {
            return a.Equals(b);
        }

        public static bool operator !=(Point a, Point b)
        {
            return !a.Equals(b);
        }

        public override string ToString()
        {
            // A point with X 3 and Y -2 prints as "(3, -2)".
            return "(" + X + ", " + Y + ")";
        }
    }
}
