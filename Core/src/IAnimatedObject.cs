/*
 * Describes an object that plays named animations as a loop, a counted number of cycles, a single
 * play or one frame. It exposes visibility, color, alpha, offset and size, and raises ReachedEnd
 * with itself as the argument.
 */
using System;
using Core;
using UnityEngine;

namespace Core
{
    public interface IAnimatedObject
    {
        Transform Transform { get; }
        bool Visible { get; set; }
        Color Color { get; set; }
        float Alpha { get; set; }
        Vector3 Offset { get; set; }
        float Width { get; }
        float Height { get; }
        bool IsDone { get; }
        bool Paused { get; set; }

        event Action<IAnimatedObject> ReachedEnd;

        IAnimationSettings GetAnimation(string id);

        void PlayLoop(string id);
        void PlayCycles(string id, int nr);
        void Play(string id);
        void Restart(string id);
        void PlaySingleFrame(string id, int frame);

        void Destroy();
    }
}
