/*
 * Level data: LevelName picks one of three level kinds, LevelData pairs an objective with its
 * wearable items, and Level tags a scene object with its name and objects.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MatchBeauty
{
    [System.Serializable]
    public struct LevelData
    {
        [SerializeField]
        public LevelName Objective;

        [SerializeField]
        public List<WearableItem> CharacterDatas;
    }
    public enum LevelName : int
    {
        Hair,
        Bag,
        Shoes
    }

    public class Level : MonoBehaviour
    {
        public LevelName LevelName;
        public List<LevelObject> LevelObjects;
    }
}
