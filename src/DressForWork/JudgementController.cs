/*
 * Scores both runners' outfits at the finish. Initialize gives each of four slots a random score:
 * higher when the selected piece's character type matches the level objective, zero when nothing
 * is selected. It then stores three category scores per runner. The getters hand these lists and
 * their sums to the judgement and game-over UI, so they hold this round's scores only after
 * Initialize.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

namespace DressForWork
{
    public class JudgementController : MonoBehaviour
    {
        [SerializeField] private List<int> m_playerScore;
        [SerializeField] private List<int> m_aiScore;

        public void Initialize(LevelDataWithObjective levelData, Player player, AI ai)
        {
            int heads = 0;
            int upper = 0;
            int lower = 0;
            int shoes = 0;

            //Player
            Random.InitState(System.DateTime.Now.Millisecond);
            // Int Random.Range excludes its max. A matching hair scores 3 or 4, any other hair
            // always scores 1 from Range(1, 2), and no hair scores 0. The shoes follow the same
            // rule.
            if (player.SelectedHair != null && player.SelectedHair.CharacterTypeName == levelData.ObjectiveCharacter) heads = Random.Range(3, 5);
            else if (player.SelectedHair != null) heads = Random.Range(1, 2);
            else heads = 0;

            // A matching upper body scores 7 or 8 and a non-matching one scores 1 to 5. The lower
            // body follows the same rule.
            if (player.SelectedUpperBody != null && player.SelectedUpperBody.CharacterTypeName == levelData.ObjectiveCharacter) upper = Random.Range(7, 9);
            else if (player.SelectedUpperBody != null) upper = Random.Range(1, 6);
            else upper = 0;

            if (player.SelectedLowerBody != null && player.SelectedLowerBody.CharacterTypeName == levelData.ObjectiveCharacter) lower = Random.Range(7, 9);
            else if (player.SelectedLowerBody != null) lower = Random.Range(1, 6);
            else lower = 0;

            if (player.SelectedShoes != null && player.SelectedShoes.CharacterTypeName == levelData.ObjectiveCharacter) shoes = Random.Range(3, 5);
            else if (player.SelectedShoes != null) shoes = Random.Range(1, 2);
            else shoes = 0;

            // The order is upper, lower, then hair and shoes combined. For example, 8, 7, 4 and 3
            // give {8, 7, 7}.
            m_playerScore = new List<int>() { upper, lower, heads + shoes };

            //AI
            if (ai.SelectedHair != null && ai.SelectedHair.CharacterTypeName == levelData.ObjectiveCharacter) heads = Random.Range(3, 5);
            else if (ai.SelectedHair != null) heads = Random.Range(1, 2);
            else heads = 0;

            if (ai.SelectedUpperBody != null && ai.SelectedUpperBody.CharacterTypeName == levelData.ObjectiveCharacter) upper = Random.Range(7, 9);
            else if (ai.SelectedUpperBody != null) upper = Random.Range(1, 6);
            else upper = 0;

            if (ai.SelectedLowerBody != null && ai.SelectedLowerBody.CharacterTypeName == levelData.ObjectiveCharacter) lower = Random.Range(7, 9);
            else if (ai.SelectedLowerBody != null) lower = Random.Range(1, 6);
            else lower = 0;

            if (ai.SelectedShoes != null && ai.SelectedShoes.CharacterTypeName == levelData.ObjectiveCharacter) shoes = Random.Range(3, 5);
            else if (ai.SelectedShoes != null) shoes = Random.Range(1, 2);
            else shoes = 0;

            // The AI uses the same rules and order. Every branch above overwrites its local, so no
            // player value carries over.
            m_aiScore = new List<int>() { upper, lower , heads + shoes };
        }

        public List<int> GetPlayerScore()
        {
            return m_playerScore;
        }

        public List<int> GetAIScore()
        {
            return m_aiScore;
        }

        /// <summary>
        /// Sums the three categories. The highest possible total is 8 + 8 + 4 + 4 = 24.
        /// </summary>
        public int GetPlayerTotalScore()
        {
            return m_playerScore.Sum();
        }

        public int GetAITotalScore()
        {
            return m_aiScore.Sum();
        }
    } 
}
