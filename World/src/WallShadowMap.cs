/*
 * An asset holding six Transforms, one per ShadowShape name, assigned through Unity serialization
 * and exposed by get-only properties.
 */
using Core;
using World;
using World.Implementations;
using World.Implementations.RoomObjects;
using World.Interfaces;
using UnityEngine;

namespace World
{
    /// <summary>
    /// Being a ScriptableObject, instances live as assets, and the field values come from the asset
    /// rather than from code.
    /// </summary>
    public class WallShadowMap : ScriptableObject
    {
        /// <summary>
        /// Stays null unless a Transform is assigned in the asset; the properties return it as is,
        /// so callers get null for an unassigned slot.
        /// </summary>
        [SerializeField]
        private Transform _lShape = null;

        [SerializeField]
        private Transform _horizontalEdge = null;

        [SerializeField]
        private Transform _verticalEdge = null;

        [SerializeField]
        private Transform _box = null;

        [SerializeField]
        private Transform _horizontal = null;

        [SerializeField]
        private Transform _vertical = null;

        /// <summary>
        /// There are no setters, so the six references change only through serialization.
        /// </summary>
        public Transform LShape
        {
            get
            {
                return _lShape;
            }
        }

        public Transform HorizontalEdge
        {
            get
            {
                return _horizontalEdge;
            }
        }

        public Transform VerticalEdge
        {
            get
            {
                return _verticalEdge;
            }
        }

        public Transform Box
        {
            get
            {
                return _box;
            }
        }

        public Transform Horizontal
        {
            get
            {
                return _horizontal;
            }
        }

        public Transform Vertical
        {
            get
            {
                return _vertical;
            }
        }
    }
}
