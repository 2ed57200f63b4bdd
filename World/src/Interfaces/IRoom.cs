using UnityEngine;
using World.Implementations;

namespace World.Interfaces
{
    /// <summary>
    /// The component of a created room. It loads the room's objects and passes each transition
    /// step on to them.
    /// </summary>
    public interface IRoom
    {
        Transform Transform { get; }
        bool HaveFinishedLoading { get; }

        void Initialize(RoomSetupData data);
        void Destroy(bool withMat);

        /// <summary>
        /// Creates the next objects and returns the share created so far, from 0 to 1.
        /// </summary>
        float LoadNextBatch();
        void LoadAll();

        void PreExitBegin(ITransportationObject transportationObject);
        void PreExitTick(float f);
        void PreExitEnd();
        void ExitTransitionBegin(ITransportationObject transportationObject);
        void ExitTransitionTick(float f);
        void ExitTransitionEnd();
        void EnterTransitionBegin(ITransportationObject transportationObject);
        void EnterTransitionTick(float f);
        void EnterTransitionEnd();
    }
}
