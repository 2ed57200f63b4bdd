/*
 * A Pushable subtype that adds no members and differs only by type.
 */
using Core;
using UnityEngine;

namespace Core.ConstantTypes
{
    public class TeleportBlock : Pushable
    {
    }
}
