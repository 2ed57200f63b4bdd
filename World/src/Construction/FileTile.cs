using System.Collections.Generic;

namespace World.Construction
{
    using Core;

    /// <summary>
    /// One tile of a level file: an object type at a tile position, with its variables.
    /// </summary>
    public class FileTile
    {
        public FileTile(Point position, ObjectType type, Dictionary<string, Variable> variables)
        {
            this.Position = position;
            this.Type = type;
            this.Variables = variables;
        }

        public Point Position { get; private set; }
        public ObjectType Type { get; private set; }
        public Dictionary<string, Variable> Variables { get; private set; }
    }
}
