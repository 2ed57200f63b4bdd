namespace Core.ConstantTypes
{
    /// <summary>
    /// Graphic offsets of an animation, edited in the inspector.
    /// </summary>
    [System.Serializable]
    public class AnimationOffset
    {
    }
}
