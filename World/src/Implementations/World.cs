/*
 * Runs the world's room changes as frame-stepped coroutines and answers tile and room queries
 * against whichever room is currently active. ChangeRoom checks the request and picks one of two
 * coroutines: a same-floor change that streams the target room in batches and crossfades both
 * rooms, or a floor, zone or shop change that fades out, destroys the old room, unloads assets,
 * loads the new floor's atlas and fades in. Every registered world object and both rooms'
 * components get begin, tick and end callbacks in a fixed order. TransitionActive blocks a second
 * change until the running one ends, and Tick must be called every frame for any of it to advance.
 * SpawnPlayer places the player synchronously with no fades and sets the entry object that
 * RestartRoom later reuses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using World.Construction;
using World.Implementations.RoomObjects;
using World.Interfaces;
using World.Settings;
using Core;

namespace World.Implementations
{
	public class World : IWorld
	{
		/// <summary>
		/// Each zone gets a back-reference to this world in the constructor.
		/// </summary>
		private Zone[] zones = null;

		/// <summary>
		/// Keeps a copy of all objects that are children of IWorldObject.
		/// </summary>
		private List<IWorldObject> worldObjects = null;

		/// <summary>
		/// Runs the transition coroutines, and only advances them when Tick is called.
		/// </summary>
		private Coroutines.Manager coroutines;
		/// <summary>
		/// Holds the spawn built from save data by the string overload of SpawnPlayer, which also
		/// adds it to that room's static objects.
		/// </summary>
		private PlayerSpawn saveFilePlayerSpawn = null;

		public float TimeForLoadingPerFrame { get { return timeForLoadingPerFrame; } }
		public Zone[] Zones { get { return zones; } }
		public ITransportationObject LastUsedEntryObject { get { return lastUsedEntryObject; } }
		public ITransportationObject ItanDoor { get; private set; }
		public ITransportationObject ItanTeleportDoor { get; private set; }
		public ITransportationObject ItanBackyard { get; private set; }
		public ITransportationObject TempleStart { get; private set; }
		public ITransportationObject VolcanoStart { get; private set; }
		public ITransportationObject ForestStart { get; private set; }
		public Texture2D RoomMeshTileset { get; private set; }

		public World(Zone[] zones,
				ITransportationObject itanDoor,
				ITransportationObject itanTeleportDoor,
				ITransportationObject itanBackyard,
				ITransportationObject templeStart,
				ITransportationObject volcanoStart,
				ITransportationObject forestStart)
		{
			// Every element of zones must be non-null, since each one is given this world as its
			// owner.
			this.zones = zones;

			foreach (var z in zones)
				z.World = this;

			this.worldObjects = new List<IWorldObject>();
			this.coroutines = new Coroutines.Manager("WorldCoroutines");
			this.WaitingForRender = false;

			ItanDoor = itanDoor;
			ItanTeleportDoor = itanTeleportDoor;
			ItanBackyard = itanBackyard;
			TempleStart = templeStart;
			VolcanoStart = volcanoStart;
			ForestStart = forestStart;
			// Set once here and only read back through TimeForLoadingPerFrame.
			timeForLoadingPerFrame = 0.013f;
		}

		/// <summary>
		/// ActiveZone, ActiveFloor, ActiveRoom and ActiveRoomID all derive from ActiveInternalRoom,
		/// so each is null until a spawn or transition sets it.
		/// </summary>
		public IZone ActiveZone
		{
			get
			{
				if (ActiveInternalRoom == null)
					return null;

				return ActiveFloor.Zone;
			}
		}

		public IFloor ActiveFloor
		{
			get
			{
				if (ActiveInternalRoom == null)
					return null;

				return ActiveInternalRoom.Floor;
			}
		}

		public IRoom ActiveRoom
		{
			get
			{
				if (ActiveInternalRoom == null)
					return null;

				return ActiveInternalRoom.RoomComponent;
			}
		}

		public IRoomID ActiveRoomID
		{
			get
			{
				if (ActiveInternalRoom == null)
					return null;

				return ActiveInternalRoom.RoomID;
			}
		}

		public IItansShoppe ItansShoppe { get; set; }
		public Room ActiveInternalRoom { get; private set; }
		/// <summary>
		/// Set only while a transition is running, and reset to null when it ends; on the route
		/// through the shop it stays null because the target is not known yet.
		/// </summary>
		public Room NextInternalRoom { get; private set; }
		public int ActiveTilesetIndex { get; private set; }
		public bool WaitingForRender { get; private set; }
		public bool TransitionActive { get; private set; }

		public void AddObject(IWorldObject obj)
		{
			worldObjects.Add(obj);
		}

		public void RemoveObject(IWorldObject obj)
		{
			worldObjects.Remove(obj);
		}

		private ITransportationObject lastUsedEntryObject { get; set; }
		/// <summary>
		/// Rejects the request if a transition is running, if the object is not in the active room,
		/// or if its target is the active room. A null Target routes through the shop. A different
		/// zone or floor takes the full reload path, and the same floor takes the streamed
		/// crossfade.
		/// </summary>
		public void ChangeRoom(ITransportationObject triggeredObject)
		{
			if (TransitionActive)
			{
				Debug.LogError("A room transition is already in effect. Can't abort.");
				return;
			}

			var triggeredRoomRoomID = (RoomID)triggeredObject.RoomID;

			if (triggeredRoomRoomID.Room != ActiveInternalRoom)
			{
				Debug.LogError("Trying to use a object that is not in the active room to change room. This is not allowed.");
				return;
			}

			var targetRoomID = triggeredObject.Target?.RoomID;
			Room targetRoom = null;
			if (triggeredObject.Target != null)
			{
				targetRoom = ((RoomID)targetRoomID).Room;
				if (targetRoom == ActiveInternalRoom)
				{
					Debug.LogError("Can't change the room to itself.");
					return;
				}
			}

			// Recorded before the coroutine starts, so RestartRoom uses this entry; on the shop
			// route it is null until the destination switch replaces it.
			lastUsedEntryObject = triggeredObject.Target;

			// Cleared only at the end of the chosen coroutine, or just below when no branch
			// applies.
			TransitionActive = true;

			if (targetRoom == null)
				coroutines.StartCoroutine(ChangeFloorOrZone(triggeredObject, targetRoom, true));
			else if (ActiveZone != targetRoom.Floor.Zone)
				coroutines.StartCoroutine(ChangeFloorOrZone(triggeredObject, targetRoom));
			else if (ActiveFloor != targetRoom.Floor)
				coroutines.StartCoroutine(ChangeFloorOrZone(triggeredObject, targetRoom));
			else if (ActiveInternalRoom != targetRoom)
				coroutines.StartCoroutine(ChangeRoom(triggeredObject, targetRoom));
			else
			{
				Debug.LogError("Can't change the room to itself.");
				TransitionActive = false;
			}
		}

		/// <summary>
		/// Reloads the active room through the floor path with the same room as target and
		/// IsReallyReload set, starting again from lastUsedEntryObject. A spawn or room change must
		/// have set that object first. With ignoreEffects, the timed fades are skipped but every
		/// callback still fires.
		/// </summary>
		public void RestartRoom(bool ignoreEffects = false)
		{
			if (TransitionActive)
			{
				Debug.LogError("A room transition is already in effect. Can't abort.");
				return;
			}

			var lastUsedRoomRoomID = (RoomID)lastUsedEntryObject.RoomID;

			if (lastUsedRoomRoomID.Room != ActiveInternalRoom)
			{
				Debug.LogError("The last used transportation object does not belong to the current room. It belongs to " + lastUsedRoomRoomID.Room.Data.Floor.Zone.Name + ". Can't restart the room.");
				return;
			}

			TransitionActive = true;

			coroutines.StartCoroutine(ChangeFloorOrZone(lastUsedEntryObject, ActiveInternalRoom, true, ignoreEffects, true));
		}

		/// <summary>
		/// Must be called once per frame, since every yield in the coroutines below waits for the
		/// next call.
		/// </summary>
		public void Tick()
		{
			coroutines.Tick();
		}

		/// <summary>
		/// Same-floor change: the target room is created and loaded batch by batch while the old
		/// room plays its pre-exit, then both rooms crossfade over RoomTransitionTime. Only after
		/// that is the old room destroyed.
		/// </summary>
		private IEnumerator ChangeRoom(ITransportationObject triggeredObject, Room targetRoom)
		{
			Room activeRoom = ActiveInternalRoom;
			NextInternalRoom = targetRoom;

			targetRoom.Create();

			foreach (IWorldObject obj in worldObjects)
				obj.PreRoomTransitionBegin(triggeredObject, false);

			activeRoom.RoomComponent.PreExitBegin(triggeredObject);

			// Tick percent here is the loading progress returned by LoadNextBatch rather than
			// elapsed time.
			while (!targetRoom.RoomComponent.HaveFinishedLoading)
			{
				float percent = targetRoom.RoomComponent.LoadNextBatch();

				foreach (IWorldObject obj in worldObjects)
					obj.PreRoomTransitionTick(percent);

				activeRoom.RoomComponent.PreExitTick(percent);

				yield return null;
			}

			activeRoom.RoomComponent.PreExitEnd();

			foreach (IWorldObject obj in worldObjects)
				obj.PreRoomTransitionEnd();

			while (!targetRoom.RoomComponent.HaveFinishedLoading)
			{
				targetRoom.RoomComponent.LoadNextBatch();

				yield return null;
			}

			foreach (IWorldObject obj in worldObjects)
				obj.RoomTransitionBegin(triggeredObject);

			activeRoom.RoomComponent.ExitTransitionBegin(triggeredObject);

			targetRoom.RoomComponent.EnterTransitionBegin(triggeredObject.Target);

			// percent runs from 0 up to just under 1 and never reaches 1 in a tick, so the End
			// callbacks below must set the final state.
			for (float t = 0f; t < Constants.World.RoomTransitionTime; t += Constants.Elapsed)
			{
				float percent = t / Constants.World.RoomTransitionTime;

				foreach (IWorldObject obj in worldObjects)
					obj.RoomTransitionTick(percent);

				activeRoom.RoomComponent.ExitTransitionTick(percent);
				targetRoom.RoomComponent.EnterTransitionTick(percent);
				yield return null;
			}

			activeRoom.RoomComponent.ExitTransitionEnd();

			// Switched after the old room's exit ends but before the new room's enter ends, so
			// tile queries answer for the old room through the whole crossfade.
			ActiveInternalRoom = targetRoom;
			targetRoom.RoomComponent.EnterTransitionEnd();

			foreach (IWorldObject obj in worldObjects)
				obj.RoomTransitionEnd();

			activeRoom.Destroy(false);

			TransitionActive = false;
			NextInternalRoom = null;
		}

		private float timeForLoadingPerFrame;

		/// <summary>
		/// Floor, zone, shop or restart change. The old room fades out and is destroyed before the
		/// target is loaded, so the two rooms never exist together. With restartingRoom, objects
		/// are told the change is a restart or shop visit, and reallyReload marks the holder for a
		/// true reload.
		/// </summary>
		private IEnumerator ChangeFloorOrZone(ITransportationObject triggeredObject, Room targetRoom, bool restartingRoom = false, bool ignoreEffects = false, bool reallyReload = false)
		{
			Room activeRoom = ActiveInternalRoom;
			NextInternalRoom = targetRoom;

			// The holder wraps the triggering object, and its Actual is swapped to the chosen
			// start point when the shop picks a destination.
			TransportationObjectHolder transportationObjectHolder = new TransportationObjectHolder(triggeredObject);
			transportationObjectHolder.IsReallyReload = reallyReload;

			foreach (IWorldObject obj in worldObjects)
				obj.PreRoomTransitionBegin(transportationObjectHolder, restartingRoom);

			activeRoom.RoomComponent.PreExitBegin(transportationObjectHolder);

			if (!ignoreEffects)
			{
				for (float t = 0f; t < Constants.World.IttleFadeTime; t += Constants.Elapsed)
				{
					float percent = t / Constants.World.IttleFadeTime;

					foreach (IWorldObject obj in worldObjects)
						obj.PreRoomTransitionTick(percent);

					activeRoom.RoomComponent.PreExitTick(percent);
					yield return null;
				}
			}

			activeRoom.RoomComponent.PreExitEnd();

			foreach (IWorldObject obj in worldObjects)
				obj.PreRoomTransitionEnd();

			foreach (IWorldObject obj in worldObjects)
				obj.ZoneTransitionBegin(transportationObjectHolder, restartingRoom);

			activeRoom.RoomComponent.ExitTransitionBegin(transportationObjectHolder);

			if (!ignoreEffects)
			{
				bool firstTick = true;
				// The first step ticks without waiting, then each later step yields first, and
				// percent is clamped to 1. With a fade time of 0.5 and a step of 0.25, ticks get
				// 0.5 and 1.0, then t equals 0.5, the loop exits and one more frame passes.
				for (float t = 0f; t < Constants.World.FloorTransitionTimeFadeOut; )
				{
					t += Constants.Elapsed;
					if (!firstTick)
						yield return null;
					firstTick = false;

					float percent = Mathf.Min(1, t / Constants.World.FloorTransitionTimeFadeOut);

					foreach (IWorldObject obj in worldObjects)
						obj.ZoneTransitionFadeOutTick(percent);

					activeRoom.RoomComponent.ExitTransitionTick(percent);
				}
				yield return null;
			}

			foreach (IWorldObject obj in worldObjects)
				obj.ZoneTransitionFadeOutEnd();

			activeRoom.RoomComponent.ExitTransitionEnd();

			// True across exactly one yielded frame, after the fade-out has ended and before the
			// old room is destroyed.
			WaitingForRender = true;
			yield return null;
			WaitingForRender = false;

			activeRoom.Destroy(true);

			// A null target means the shop decides the destination, and it runs fully, intro
			// through cleanup, before any room is loaded.
			if (targetRoom == null)
			{
				// Marks whether the shop was entered through the teleport door rather than another
				// entry.
				ItansShoppe.CameFromTeleportRoom = transportationObjectHolder.Actual == ItanTeleportDoor;
				yield return TickItan();
				switch (ItansShoppe.TeleportDestination)
				{
					case ETeleportDestinations.Forest:
						targetRoom = ((RoomID)ForestStart.RoomID).Room;
						transportationObjectHolder.Actual = ForestStart;
						lastUsedEntryObject = ForestStart;
						break;
					case ETeleportDestinations.Temple:
						targetRoom = ((RoomID)TempleStart.RoomID).Room;
						transportationObjectHolder.Actual = TempleStart;
						lastUsedEntryObject = TempleStart;
						break;
					case ETeleportDestinations.Volcano:
						targetRoom = ((RoomID)VolcanoStart.RoomID).Room;
						transportationObjectHolder.Actual = VolcanoStart;
						lastUsedEntryObject = VolcanoStart;
						break;
					case ETeleportDestinations.TeleportRoom:
						targetRoom = ((RoomID)ItanTeleportDoor.RoomID).Room;
						transportationObjectHolder.Actual = ItanTeleportDoor;
						lastUsedEntryObject = ItanTeleportDoor;
						break;
					case ETeleportDestinations.Out:
					// Out and any unlisted value both lead back through ItanDoor.
					default:
						targetRoom = ((RoomID)ItanDoor.RoomID).Room;
						transportationObjectHolder.Actual = ItanDoor;
						lastUsedEntryObject = ItanDoor;
						break;
				}
			}


			ActiveTilesetIndex = targetRoom.Floor.TilesetIndex;
			// The previous floor's atlas is released before the unused-asset passes so they can
			// reclaim it.
			if (RoomMeshTileset != null)
			{
				Resources.UnloadAsset(RoomMeshTileset);
			}
			yield return null;


			AsyncOperation operation = Resources.UnloadUnusedAssets();
			while (!operation.isDone)
			{
				yield return null;
			}
			// The second unload pass can release assets that became unreferenced only after this
			// collection.
			System.GC.Collect();
			yield return null;
			operation = Resources.UnloadUnusedAssets();
			while (!operation.isDone)
			{
				yield return null;
			}

			// Atlas path comes from the lower-cased zone name and a one-based floor number: a zone
			// named Alpha on floor Index 1 gives alpha2 and loads Rooms/alpha2/alpha2_atlas.
			string floorID = targetRoom.Floor.Zone.Name.ToLower() + (targetRoom.Floor.Index + 1).ToString();
			RoomMeshTileset = Resources.Load(string.Format("Rooms/{0}/{0}_atlas", floorID), typeof(Texture2D)) as Texture2D;

			// The room is loaded in one call here, unlike the batched load in the same-floor path,
			// because nothing else is shown while the screen is faded out.
			targetRoom.Create();
			targetRoom.RoomComponent.LoadAll();

			// Set before the fade-in starts, so during it tile queries already answer for the new
			// room.
			ActiveInternalRoom = targetRoom;


			foreach (IWorldObject obj in worldObjects)
				obj.ZoneTransitionFadeInBegin();

			targetRoom.RoomComponent.EnterTransitionBegin(transportationObjectHolder);

			if (!ignoreEffects)
			{
				for (float t = 0f; t < Constants.World.FloorTransitionTimeFadeIn; t += Constants.Elapsed)
				{
					float percent = t / Constants.World.FloorTransitionTimeFadeIn;

					foreach (IWorldObject obj in worldObjects)
						obj.ZoneTransitionFadeInTick(percent);

					targetRoom.RoomComponent.EnterTransitionTick(percent);
					yield return null;
				}
			}

			targetRoom.RoomComponent.EnterTransitionEnd();

			foreach (IWorldObject obj in worldObjects)
				obj.ZoneTransitionEnd();

			TransitionActive = false;
			NextInternalRoom = null;
		}

		/// <summary>
		/// Runs the shop in order: Initialize, then Intro with a wait until animation stops, then
		/// Tick once per frame until it returns true, then Outro with a wait, then Cleanup.
		/// </summary>
		private IEnumerator TickItan()
		{
			ItansShoppe.Initialize();
			ItansShoppe.Intro();
			while (ItansShoppe.IsAnimating)
				yield return null;

			while (true)
			{
				if (ItansShoppe.Tick())
					break;
				yield return null;
			}

			ItansShoppe.Outro();
			while (ItansShoppe.IsAnimating)
				yield return null;

			ItansShoppe.Cleanup();
		}

		/// <summary>
		/// Spawns the player synchronously without fades. It loads the floor atlas, creates and
		/// fully loads the room, places the player at the spawn tile and runs the room's enter
		/// begin and end. TransitionActive is true only within this call.
		/// </summary>
		internal void SpawnPlayer(PlayerSpawn playerSpawn)
		{
			var playerSpawnRoomID = (RoomID)playerSpawn.RoomID;
			Room room = playerSpawnRoomID.Room;
			this.TransitionActive = true;
			this.ActiveTilesetIndex = room.Floor.TilesetIndex;
			string floorID = room.Floor.Zone.Name.ToLower() + (room.Floor.Index + 1).ToString();
			RoomMeshTileset = Resources.Load(string.Format("Rooms/{0}/{0}_atlas", floorID), typeof(Texture2D)) as Texture2D;

			room.Create();
			room.RoomComponent.LoadAll();

			// Making the spawn the last used entry is what lets RestartRoom work right after
			// spawning.
			this.lastUsedEntryObject = playerSpawn;
			this.lastUsedEntryObject.PlayerSpawn.SpawnPlayer(playerSpawn.TilePosition, room.RoomComponent);

			room.RoomComponent.EnterTransitionBegin(playerSpawn);

			ActiveInternalRoom = room;
			room.RoomComponent.EnterTransitionEnd();

			this.TransitionActive = false;
		}

		/// <summary>
		/// zoneID must equal a zone's Name, and floorIndex, roomX and roomY must be within that
		/// zone's floor and room arrays.
		/// </summary>
		internal void SpawnPlayer(string zoneID, int floorIndex, int roomX, int roomY, Core.Point tile, PrefabList prefabList)
		{
			int zoneIndex = -1;
			for (int n = 0; n < this.zones.Length; n++)
			{
				if (zones[n].Name == zoneID)
				{
					zoneIndex = n;
					break;
				}
			}
			Room room = this.zones[zoneIndex].Floors[floorIndex].Rooms[roomX, roomY];

			// Builds a PlayerSpawn from the prefab list at the saved tile with no variables, then
			// binds it to the chosen room.
			saveFilePlayerSpawn = (PlayerSpawn)ObjectFactory.CreateObject(prefabList, new FileTile(tile, ObjectType.PlayerSpawn, new Dictionary<string, Variable>()));
			saveFilePlayerSpawn.RoomID = room.RoomID;

			// Added to the room's static data so the spawn exists like any placed object when the
			// room is created or reloaded.
			room.Data.StaticObjects.Add(saveFilePlayerSpawn);
			SpawnPlayer(saveFilePlayerSpawn);
		}

		/// <summary>
		/// Both ids must be RoomID instances, since the casts throw otherwise; the floors are
		/// compared with ==.
		/// </summary>
		public static bool IsSameFloor(IRoomID x, IRoomID y)
		{
			RoomID xRoomID = (RoomID)x;
			RoomID yRoomID = (RoomID)y;
			return xRoomID.Room.Floor == yRoomID.Room.Floor;
		}

		/// <summary>
		/// Instance wrapper so callers holding the world can use the static check.
		/// </summary>
		public bool SameFloor(IRoomID x, IRoomID y)
		{
			return IsSameFloor(x, y);
		}

		/// <summary>
		/// Same cast requirement as IsSameFloor, but compares the zones that own the two rooms'
		/// floors.
		/// </summary>
		public static bool IsSameZone(IRoomID x, IRoomID y)
		{
			RoomID xRoomID = (RoomID)x;
			RoomID yRoomID = (RoomID)y;
			return xRoomID.Room.Floor.Zone == yRoomID.Room.Floor.Zone;
		}

		public bool SameZone(IRoomID x, IRoomID y)
		{
			return IsSameZone(x, y);
		}

		/// <summary>
		/// Finds every loaded Material and unloads the ones whose name matches a listed case, first
		/// unloading its main texture if one is set.
		/// </summary>
		private void ForceUnloadMaterials()
		{
			UnityEngine.Object[] assetArray = UnityEngine.Resources.FindObjectsOfTypeAll(typeof(UnityEngine.Material));
			for (int n = 0; n < assetArray.Length; n++)
			{
				var actualObject = assetArray[n];
				switch (actualObject.name)
				{
					//Characters (enemies, bosses and npcs)
					case "Fishbun":
					case "DeerJenny":
					case "Ghost":
					case "IceMonster":
					case "JennyRichBlue":
					case "JennyRichGreen":
					case "JennyRichYellow":
					case "Pancake":
					case "PetalSlug":
					case "TheLichousTurnip":
					case "TheRuby":
					case "Titan":
					case "Turnip":
					case "Volcano":
					case "Cactus":
					case "MagmaBall":

					//Projectiles
					case "Axe":
					case "Thorn":
					case "Laser":
					case "Warp":
					case "Bomb":

					//Stage props
					case "Gate":
					case "TileMaterial":
					case "DoorMaterial":
					case "Track":
					case "OldManMaterial":
					case "Chest":
					case "Mirror":

					//Layers
					case "Layer1":
					case "Layer2":
					case "Layer3":
					case "Layer4":
					case "Layer5":
					case "Layer6":
					case "Layer7":

					//Itan's shoppe
					case "AcceptDecline":
					case "ItanPlayer":
					case "Itan":

					//Zones, while editing
					case "CastleFloor1":
					case "CastleFloor2":
					case "Cave":
					case "Ice":
					case "Overworld":
					case "Overworld2":
					case "Portal2":
					case "0":
					case "1":
					case "2":
					case "3":
					case "4":
					case "5":
					case "6":
					case "7":
					case "8":
					case "9":
						UnityEngine.Material material = assetArray[n] as UnityEngine.Material;
						if (material.mainTexture != null)
							UnityEngine.Resources.UnloadAsset(material.mainTexture);
						UnityEngine.Resources.UnloadAsset(material);
						break;
				}
			}
		}

		/// <summary>
		/// Lets objects look ahead into the target room during a transition, and returns None
		/// whenever no next room is set.
		/// </summary>
		public TileType GetTileTypeAtNextRoom(Core.Point tilePosition)
		{
			if (NextInternalRoom != null)
				return NextInternalRoom.GetTileTypeAt(tilePosition);

			return TileType.None;
		}

		/// <summary>
		/// This and the queries below all act on ActiveInternalRoom, so they need a spawn to have
		/// happened first.
		/// </summary>
		public void SetTileTypeAt(Core.Point tilePosition, TileType type)
		{
			ActiveInternalRoom.SetTileTypeAt(tilePosition, type);
		}

		public TileType GetTileTypeAt(Core.Point tilePosition)
		{
			return ActiveInternalRoom.GetTileTypeAt(tilePosition);
		}

		public TileType GetTileTypeAt(int tileX, int tileY)
		{
			return ActiveInternalRoom.GetTileTypeAt(new Core.Point(tileX, tileY));
		}

		public int GetDecorationTypeAt(int x, int y)
		{
			return GetDecorationTypeAt(new Core.Point(x, y));
		}

		public int GetDecorationTypeAt(Core.Point tilePosition)
		{
			return ActiveInternalRoom.GetDecorationTypeAt(tilePosition);
		}

		public bool InsideCurrentRoom(Vector2 worldPosition)
		{
			return ActiveInternalRoom.InsideCurrentRoom(worldPosition);
		}

		public bool InsideCurrentRoom(Core.Point tilePosition)
		{
			return ActiveInternalRoom.InsideCurrentRoom(tilePosition);
		}
	}
}
