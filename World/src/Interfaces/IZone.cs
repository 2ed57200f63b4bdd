/*
 * Describes a zone by nothing but a read-only name.
 */
namespace World.Interfaces
{
    public interface IZone
    {
        string Name { get; }
    }
}
