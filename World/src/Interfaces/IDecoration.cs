/*
 * A room object identified by an integer ID that can be read and set.
 */
using Core;

namespace World.Interfaces
{
    public interface IDecoration : IRoomObject, IRoomObjectTransitions
    {
        int ID { get; set; }
    }
}
