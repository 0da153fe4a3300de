/*
 * Holds the level list asset and the current level, and hands the player and AI trigger handler
 * sets to their platform lists. Initialize sets the index, loads that level, then wires every
 * platform in each list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DressForWork
{
    public class LevelManager : MonoBehaviour
    {
        [SerializeField]
        private LevelsData m_levelsData;
        [SerializeField]
        private LevelDataWithObjective m_currentLevel;

        public List<PlatformArea> PlayerPlatformAreas;
        public List<PlatformArea> AIPlatformAreas;

        private int m_currentLevelIndex = 0;

        public LevelDataWithObjective GetCurrentLevel { get => m_currentLevel; }

        public void Initialize(int levelIndex, TrigerData playerTrigerData, TrigerData aiTrigerData)
        {
            m_currentLevelIndex = levelIndex;

            m_currentLevel = LoadLevelData();
            // The same AreaCollider logic reports to different GameManager callbacks, depending on
            // which list a platform is in.
            PlayerPlatformAreas.ForEach(x => x.Initialize(playerTrigerData.OnTrigerEnter, playerTrigerData.OnTrigerStay, playerTrigerData.OnTrigerExit));
            AIPlatformAreas.ForEach(x => x.Initialize(aiTrigerData.OnTrigerEnter, aiTrigerData.OnTrigerStay, aiTrigerData.OnTrigerExit));
        }

        public LevelDataWithObjective LoadLevelData()
        {
            // The index is used without a range check, so it must lie between 0 and Levels.Count -
            // 1.
            return m_levelsData.Levels[m_currentLevelIndex];
        }
    }
}
