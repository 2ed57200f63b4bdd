/*
 * Declares teleport destinations and a shop contract with the lifecycle calls Initialize, Intro,
 * Tick, Outro and Cleanup, plus state flags and its camera.
 */
using UnityEngine;

namespace World.Interfaces
{
    public enum ETeleportDestinations
    {
        Out,
        TeleportRoom,
        Temple,
        Volcano,
        Forest,
    }

    public interface IItansShoppe
    {
        void Initialize();
        void Intro();
        bool Tick();
        void Outro();
        void Cleanup();

        ETeleportDestinations TeleportDestination { get; }
        bool CameFromTeleportRoom { get; set; }
        bool IsAnimating { get; }
        bool IsInItan { get; }
        bool QuitToOutro { get; }
        Camera Camera { get; }
    }
}
