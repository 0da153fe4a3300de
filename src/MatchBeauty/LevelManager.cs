using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace MatchBeauty
{
    /// <summary>
    /// Shows the selected level, hides the others and makes the selected level's customers the
    /// ones that count.
    /// </summary>
    public class LevelManager : MonoBehaviour
    {
        [SerializeField]
        private List<Level> m_levels;

        public LevelName m_selectLevel;

        public void LoadLevel()
        {
            m_levels.ForEach(x => x.gameObject.SetActive(x.LevelName == m_selectLevel));
            var level = m_levels.Find(x => x.LevelName == m_selectLevel);
            GameManager.Instance.Initialize(level.GetComponentsInChildren<Customer>().ToList());
        }
    }
}
