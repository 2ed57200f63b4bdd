namespace World.Components
{
    using Core;
    using UnityEngine;
    using Interfaces;

    public class PlayerSpawnComponent : RoomObjectComponent, IPlayerSpawn
    {
        /// <summary>
        /// The player; the project ships a blank placeholder for it.
        /// </summary>
        [SerializeField]
        private GameObject _player = null;

        /// <summary>
        /// Puts the player at the centre of the tile.
        /// </summary>
        public void SpawnPlayer(Point tilePosition, IRoom startingRoom)
        {
            _player.transform.position = new Vector3(tilePosition.X + 0.5f, tilePosition.Y + 0.5f, Constants.DepthOrder.RoomObject);
        }
    }
}
