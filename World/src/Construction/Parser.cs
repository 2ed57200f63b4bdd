/*
 * Parses a JSON level file into the floor's room grid size and a flat list of file tiles. Each
 * tile keeps its position, its numeric object type cast to ObjectType, and its variables as
 * strings for Variable to convert later. JsonDocument is disposed when parsing ends, so no
 * JsonElement is kept past LoadWorld.
 */
using System.Collections.Generic;
using System.Text.Json;

namespace World.Construction
{
    using Core;

    /// <summary>
    /// Reads one floor's level file:
    /// { "roomsHorizontal": 2, "roomsVertical": 1,
    ///   "tiles": [ { "type": 801, "x": 0, "y": 0, "variables": { "size": 1 } } ] }
    /// </summary>
    public class Parser
    {
        public int RoomHorizontalCount { get; private set; }
        public int RoomVerticalCount { get; private set; }
        public List<FileTile> FileTiles { get; private set; }

        /// <summary>
        /// Replaces what the last file gave. A variable may be a number or a string.
        /// </summary>
        public void LoadWorld(string text)
        {
            using (JsonDocument document = JsonDocument.Parse(text))
            {
                JsonElement root = document.RootElement;
                // GetProperty throws KeyNotFoundException when a property is missing, and GetInt32
                // throws when the value is not a 32-bit integer. Either failure stops the whole
                // load.
                this.RoomHorizontalCount = root.GetProperty("roomsHorizontal").GetInt32();
                this.RoomVerticalCount = root.GetProperty("roomsVertical").GetInt32();
                this.FileTiles = new List<FileTile>();

                foreach (JsonElement tile in root.GetProperty("tiles").EnumerateArray())
                {
                    var variables = new Dictionary<string, Variable>();
                    JsonElement values;
                    // "variables" is optional. A tile without it gets an empty dictionary, not
                    // null.
                    if (tile.TryGetProperty("variables", out values))
                    {
                        foreach (JsonProperty value in values.EnumerateObject())
                        {
                            // Strings are stored without quotes. Any other kind is kept as raw
                            // JSON text, so 1 becomes "1" and true becomes "true". A written 1.0
                            // stays "1.0", which Variable.IntValue then rejects.
                            string written = value.Value.ValueKind == JsonValueKind.String ? value.Value.GetString() : value.Value.GetRawText();
                            // If a name repeats within one tile's variables, the indexer keeps the
                            // last value.
                            variables[value.Name] = new Variable(written);
                        }
                    }

                    Point position = new Point(tile.GetProperty("x").GetInt32(), tile.GetProperty("y").GetInt32());
                    this.FileTiles.Add(new FileTile(position, (ObjectType)tile.GetProperty("type").GetInt32(), variables));
                }
            }
        }
    }
}
