/*
 * Declares a function type that produces a Unity object from a given prefab.
 */
using System;
using UnityEngine;

namespace Core.Utility
{
    public delegate UnityEngine.Object EditorInstantiate(UnityEngine.Object prefab);
}
