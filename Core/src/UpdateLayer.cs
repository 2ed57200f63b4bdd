/*
 * Lists update layers numbered from zero, so _NumLayers equals ten, the count of layers.
 */
namespace Core
{
    public enum UpdateLayer
    {
        World = 0,
        Map,
        PauseMenu,
        Chest,
        Player,
        Cutscene,
        Tippsie,
        Layer7,
        Layer8,
        Layer9,

        _NumLayers,
    }
}
