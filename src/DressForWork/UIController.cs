/*
 * Owns the in-game UI panels and the row of clickable character icons. Initialize gives each icon
 * button a click event that reports that icon, and sets up the countdown, objective, start and
 * indicator panels. ShowCountDown refills the icons for the platform entered. A click highlights
 * its icon and tells GameManager which character was picked. m_lastSelectedUIElement links
 * selecting and hiding, so only one icon stays highlighted.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace DressForWork
{
    public class UIController : MonoBehaviour
    {
        private UIElement m_lastSelectedUIElement;

        [SerializeField]
        private List<UIElement> uiElements;
        [SerializeField]
        private CountDownUI m_countDownUI;
        [SerializeField]
        private BeforeGameStartUI m_beforeGameStartUI;
        [SerializeField]
        private ObjectiveUI m_objectiveUI;
        [SerializeField]
        private JudgementUI m_judgementUI;
        [SerializeField]
        private IndicatorUI m_indicatorUI;
        [SerializeField]
        private GameOverUI m_gameOverUI;

        public void Initialize(Events.OnTimesUp onTimesUp, LevelDataWithObjective levelData)
        {
            uiElements.ForEach(x => 
            {
                // A new event drops any listeners set in the inspector, so a click runs only
                // OnUIElementClick.
                x.Button.onClick = new UnityEngine.UI.Button.ButtonClickedEvent();
                // The lambda reads x.CharacterName when clicked, not now, so names set later by
                // ShowCountDown take effect.
                x.Button.onClick.AddListener(() => OnUIElementClick(x, x.CharacterName)); 
            });
            m_countDownUI.Initialize(onTimesUp);
            m_objectiveUI.Initialize(levelData.ObjectiveCharacter.ToString());
            m_beforeGameStartUI.Initialize();
            m_indicatorUI.Initialize(Color.white);
        }

        public void ShowIndicator()
        {
            m_indicatorUI.Show();
        }

        public void HideIndicator()
        {
            m_indicatorUI.Hide();
        }

        public void ShowObjective()
        {
            m_objectiveUI.Show();
        }

        public void HideObjective()
        {
            m_objectiveUI.Hide();
        }

        public void ShowCountDown(List<ClothIcon> clothIcons, float time)
        {
            // Fills only the first clothIcons.Count icons, so uiElements must have at least that
            // many. Any extra icons keep their earlier sprite and name.
            for (int i = 0; i < clothIcons.Count; i++)
            {
                uiElements[i].Image.sprite = clothIcons[i].Sprite;
                uiElements[i].CharacterName = clothIcons[i].CharacterName;
            }
            m_countDownUI.ShowCountDown(time);
        }

        public void HideCountDown()
        {
            if (m_lastSelectedUIElement != null) m_lastSelectedUIElement.UnSelect();
            //Eğer hala kapalı değilse kapatıyor.
            if (m_countDownUI.IsShown) m_countDownUI.HideCountDown();
        }

        public void ShowJudgementUI(List<int> scores, Action afterFinishAction)
        {
            // afterFinishAction is how GameManager chains the next judging step once this UI is
            // done.
            m_judgementUI.SetTextes(scores, 5f, afterFinishAction);
        }

        public void ShowGameOver(int playerTotalScore, int aiTotalScore)
        {
            m_gameOverUI.Initialize(playerTotalScore, aiTotalScore);
        }

        /// <summary>
        /// The previous icon is unselected before the new one is selected, so only the newest stays
        /// highlighted.
        /// </summary>
        public void OnUIElementClick(UIElement uiElement, CharacterName characterName)
        {
            if (m_lastSelectedUIElement != null) m_lastSelectedUIElement.UnSelect();

            uiElement.Select();
            m_lastSelectedUIElement = uiElement;

            GameManager.Instance.OnPlayerChangeClothPart(characterName);
        }
    }
}
