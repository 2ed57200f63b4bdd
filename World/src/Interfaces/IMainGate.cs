/*
 * A room object carrying an integer ID that can be read and set.
 */
using Core;

namespace World.Interfaces
{
    public interface IMainGate : IRoomObject, IRoomObjectTransitions
    {
        int ID { get; set; }
    }
}
