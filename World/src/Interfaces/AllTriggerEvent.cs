/*
 * A delegate type whose handlers receive one ITriggerGroup and return nothing.
 */
namespace World.Interfaces
{
    public delegate void AllTriggerEvent(ITriggerGroup group);
}
