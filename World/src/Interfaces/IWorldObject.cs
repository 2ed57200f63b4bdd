namespace World.Interfaces
{
    /// <summary>
    /// An object told of every room change, such as the player or the camera. restartingRoom is
    /// true for a restart and a visit to the shop.
    /// </summary>
    public interface IWorldObject
    {
        void PreRoomTransitionBegin(ITransportationObject transportationObject, bool restartingRoom);
        void PreRoomTransitionTick(float percent);
        void PreRoomTransitionEnd();

        void RoomTransitionBegin(ITransportationObject transportationObject);
        void RoomTransitionTick(float percent);
        void RoomTransitionEnd();

        void ZoneTransitionBegin(ITransportationObject transportationObject, bool restartingRoom);
        void ZoneTransitionFadeOutTick(float percent);
        void ZoneTransitionFadeOutEnd();
        void ZoneTransitionFadeInBegin();
        void ZoneTransitionFadeInTick(float percent);
        void ZoneTransitionEnd();
    }
}
