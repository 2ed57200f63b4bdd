/*
 * Exposes one animation's adjustable playback settings and its read-only frame count and length.
 */
using UnityEngine;

namespace Core
{
    public interface IAnimationSettings
    {
        float FPS { get; set; }
        bool Loop { get; set; }
        bool PingPong { get; set; }
        int LoopCycles { get; set; }
        int CurrentFrame { get; set; }
        int FrameCount { get; }
        float Length { get; }
    }
}
