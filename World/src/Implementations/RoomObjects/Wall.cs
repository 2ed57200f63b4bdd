/*
 * A static wall tile whose image variable sets both the sprite index given to the IWall component
 * and the reported TileType.
 */
using Core;
using UnityEngine;
using World.Construction;
using World.Interfaces;
using World.Settings;

namespace World.Implementations.RoomObjects
{
    internal class Wall : StaticRoomObject
    {
        int spriteIndex;
        TileType tileType;
        public Wall(PrefabListItem prefab, FileTile fileTile) : base(prefab, fileTile.Position)
        {
            spriteIndex = fileTile.Variables["image"].IntValue;
            tileType = TileType.Wall;
            // Images 5 to 8 select the four corner types, so image 6 gives WallCornerUpLeft; any
            // other value, such as 3, keeps plain Wall.
            switch(spriteIndex)
            {
                case 5:
                    tileType = TileType.WallCornerRightUp;
                    break;
                case 6:
                    tileType = TileType.WallCornerUpLeft;
                    break;
                case 7:
                    tileType = TileType.WallCornerLeftDown;
                    break;
                case 8:
                    tileType = TileType.WallCornerDownRight;
                    break;
            }
        }
        /// <summary>
        /// Overrides the base tile type with the value chosen in the constructor.
        /// </summary>
        internal override TileType TileType
        {
            get
            {
                return tileType;
            }
        }

        protected override void SetCustomData()
        {
            base.SetCustomData();
            IWall wall = (IWall)Component;
            // The raw image value is passed on unchanged, corners included.
            wall.SpriteIndex = spriteIndex;
        }
    }
}
