/*
 * Names six wall shadow shapes; WallShadowMap exposes a Transform property under each of these
 * names.
 */
using Core;
using World.Implementations;
using World.Implementations.RoomObjects;
using World.Interfaces;
using World.Settings;
using UnityEngine;

namespace World.Factories
{
    public enum ShadowShape
    {
        LShape,
        HorizontalEdge,
        VerticalEdge,
        Box,
        Horizontal,
        Vertical,
    }
}
