namespace World.Interfaces
{
    /// <summary>
    /// The transition steps a room passes on to each of its objects. Tick takes the progress from
    /// 0 to 1.
    /// </summary>
    public interface IRoomObjectTransitions
    {
        void EnterTransitionBegin();
        void EnterTransitionTick(float f);
        void EnterTransitionEnd();
        void ExitTransitionBegin();
        void ExitTransitionTick(float f);
        void ExitTransitionEnd();
        void PreExitBegin();
        void PreExitTick(float f);
        void PreExitEnd();
    }
}
