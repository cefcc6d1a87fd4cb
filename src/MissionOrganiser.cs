/*
 * Holds a mission's levels, one LevelOrganiser per slot.
 */
using UnityEngine;

public class MissionOrganiser : MonoBehaviour
{
    public LevelOrganiser[] ref_levels;
}
