/*
 * An asset created from the inspector that lists each level's data in order; LevelManager indexes
 * it by level number. LevelSection pairs a section length with its changeable items.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DressForWork
{
    [CreateAssetMenu(fileName = "LevelsData", menuName = "LevelsData", order = 1)]
    public class LevelsData : ScriptableObject
    {
        public List<LevelDataWithObjective> Levels;
    }

    public class LevelSection 
    {
        public float ColliderLength;
        private Sprite SectionIcon;
        public List<ChangableItem> ChangableItems;
    }
}
