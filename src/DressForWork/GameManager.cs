/*
 * Wires the level, UI, camera, input and both runners together, and sequences a round. Start
 * collects every IGameStart behaviour and calls Initialize, which loads the level and hooks the
 * platform trigger callbacks. StartGame later enables movement and calls GameStart on each
 * collected behaviour. Entering a platform records its cloth slot, so a later icon click or AI
 * choice knows which slot to change. Reaching the finish runs a timed chain: the player is judged,
 * then the AI once the player's score UI is done, then the totals are shown.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;

namespace DressForWork
{
    [System.Serializable]
    public class GameManager : MonoBehaviour
    {
        public Events.OnChangeClothPartPlayer OnChangeClothPartPlayerEvent;
        public Events.OnChangeClothPartPlayer OnChangeClothPartAIEvent;
        public Events.OnTimesUp OnTimesUpEvent;

        public CharactersData CharacterData;

        public int LevelNumber;

        [SerializeField]
        private LevelManager levelManager;
        [SerializeField]
        private UIController uiController;
        [SerializeField]
        private PlayerController playerController;
        [SerializeField]
        private AIController aiController;
        [SerializeField]
        private InputController m_inputController;
        [SerializeField]
        private CameraManager m_cameraManger;
        [SerializeField]
        private JudgementController m_judgementController;
        [SerializeField]
        private EffectsController m_effectsController;

        /// <summary>
        /// The player and AI slots are kept apart, so both runners can be inside platforms at the
        /// same time.
        /// </summary>
        [SerializeField]
        private ClothPartName m_playerLastClothPartName;
        [SerializeField]
        private ClothPartName m_aiLastClothPartName;

        [SerializeField]
        private Texture2D m_cursorIcon;

        private List<IGameStart> m_startWithGames;

        private static GameManager instance;
        /// <summary>
        /// Found with FindObjectOfType on first access and then cached. FindObjectOfType returns
        /// null when no GameManager is in the scene.
        /// </summary>
        public static GameManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = FindObjectOfType<GameManager>();
                }
                return instance;
            }
        }

        private void Start()
        {
            // Gathered only once, so IGameStart behaviours created after Start are not told when
            // the game starts.
            m_startWithGames = FindObjectsOfType<MonoBehaviour>().OfType<IGameStart>().ToList();
            Initialize();
        }

        public void LoadLevel(int levelNum)
        {
            // Player platforms are routed to the Player* handlers and AI platforms to the AI*
            // handlers.
            levelManager.Initialize(levelNum, new TrigerData(PlayerEnterToNewPlatform, PlayerStayToPlatform, PlayerExitFromPlatform), new TrigerData(AIEnterToNewPlatform, AIStayToPlatform, AIExitFromPlatform));
        }

        public void Initialize()
        {
            Cursor.SetCursor(m_cursorIcon, new Vector2(0, 0), CursorMode.ForceSoftware);

            LoadLevel(LevelNumber);
            m_cameraManger.Initialize(playerController.Player);
            // GetCurrentLevel is read after LoadLevel, so the UI gets the level that was just
            // loaded.
            uiController.Initialize(OnTimesUp, levelManager.GetCurrentLevel);
            m_inputController.Initialize();

            // These subscriptions use +=, so running Initialize again adds each handler a second
            // time.
            OnTimesUpEvent += uiController.HideCountDown;

            OnChangeClothPartPlayerEvent += playerController.OnChangeClothPart;
            OnChangeClothPartAIEvent += aiController.OnChangeClothPart;
        }

        /// <summary>
        /// Both controllers implement IGameStart, so the ForEach below also sets their walk
        /// animation flag once movement is enabled.
        /// </summary>
        public void StartGame()
        {
            playerController.Initialize();
            aiController.Initialize();

            uiController.ShowObjective();
            uiController.ShowIndicator();

            m_startWithGames.ForEach(x => x.GameStart());
        }

        public void EnterToFinishArea()
        {
            uiController.HideIndicator();
            uiController.HideObjective();

            playerController.StopWalk();
            aiController.StopWalk();

            m_cameraManger.ActiveJudgmentCamera();

            m_judgementController.Initialize(levelManager.GetCurrentLevel, playerController.Player, aiController.AI);
            // The judgement scores are computed just above, so they exist when PlayerJudge reads
            // them after the four-second pause.
            DOVirtual.DelayedCall(4f, PlayerJudge);
        }

        public void PlayerJudge()
        {
            playerController.StepForward();
            m_cameraManger.ActivePlayerJudgmentCamera();

            // The effects wait out the camera tween, so they start once the close-up camera move
            // has finished.
            DOVirtual.DelayedCall(m_cameraManger.CameraTweenDuration(), () =>
            {
                m_effectsController.PlayPlayerFinishEffects();
            });

            // AIJudge is passed as the callback, so the AI's turn starts only when the player's
            // score UI calls it. The AI turn passes GameOver in the same way.
            uiController.ShowJudgementUI(m_judgementController.GetPlayerScore(), AIJudge);
        }

        public void AIJudge()
        {
            // This adds a one-second gap after the player's score UI finishes, before the AI steps
            // forward.
            DOVirtual.DelayedCall(1f, () =>
            {
                aiController.StepForward();
                m_cameraManger.ActiveAIJudgmentCamera();

                DOVirtual.DelayedCall(m_cameraManger.CameraTweenDuration(), () =>
                {
                    m_effectsController.PlayAIFinishEffects();
                });

                uiController.ShowJudgementUI(m_judgementController.GetAIScore(), GameOver);
            });
        }

        public void GameOver()
        {
            m_cameraManger.ActiveJudgmentCamera();
            uiController.ShowGameOver(m_judgementController.GetPlayerTotalScore(), m_judgementController.GetAITotalScore());
        }

        /// <summary>
        /// The picked character is applied to the slot of the last player platform entered. Before
        /// any platform is entered, that slot is the field's serialized value.
        /// </summary>
        public void OnPlayerChangeClothPart(CharacterName characterName)
        {
            m_effectsController.PlayPlayerEffects(m_playerLastClothPartName);
            OnChangeClothPartPlayerEvent?.Invoke(characterName, m_playerLastClothPartName);
        }

        public void OnAIChangeClothPart(CharacterName characterName)
        {
            m_effectsController.PlayAIEffects(m_aiLastClothPartName);
            OnChangeClothPartAIEvent?.Invoke(characterName, m_aiLastClothPartName);
        }

        public void PlayerEnterToNewPlatform(PlatformArea platformArea)
        {
            m_playerLastClothPartName = platformArea.ClothPartName;

            playerController.EnterToChangingArea(platformArea);
            // Looks up the level entry whose PlatformArea has the same object name and sends its
            // icons to the countdown. The result of Find is used directly, so every player
            // platform needs a matching entry.
            uiController.ShowCountDown(levelManager.GetCurrentLevel.LevelDatas.data.Find(x => x.PlatformArea.name.Equals(platformArea.name)).Icon, platformArea.ChooseTime);

            Debug.Log($"<color=#00FF00>Player enter to {platformArea} platform area with {platformArea.ClothPartName} cloth part name</color>");
        }

        public void PlayerStayToPlatform(PlatformArea platformArea)
        {

        }

        public void PlayerExitFromPlatform(PlatformArea platformArea)
        {
            playerController.ExitFromChangingArea(platformArea);

            uiController.HideCountDown();

           
            Debug.Log($"<color=#00FF00>Player exit from {platformArea} platform area with {platformArea.ClothPartName} cloth part name</color>");
        }

        public void AIEnterToNewPlatform(PlatformArea platformArea)
        {
            // Remembered so that OnAIChangeClothPart changes this slot when the AI's delayed
            // choice fires.
            m_aiLastClothPartName = platformArea.ClothPartName;
            aiController.EnterToChangingArea(platformArea);

            Debug.Log($"<color=#FF0000>AI enter to {platformArea} platform area with {platformArea.ClothPartName} cloth part name</color>");
        }

        public void AIStayToPlatform(PlatformArea platformArea)
        {
            
        }

        public void AIExitFromPlatform(PlatformArea platformArea)
        {
            aiController.ExitFromChangingArea(platformArea);

            Debug.Log($"<color=#FF0000>AI exit from {platformArea} platform area with {platformArea.ClothPartName} cloth part name</color>");
        }

        #region Event Callbacks

        /// <summary>
        /// Passed to the UI countdown in Initialize. When time runs out, it fans out to
        /// OnTimesUpEvent, which hides the countdown.
        /// </summary>
        public void OnTimesUp()
        {
            OnTimesUpEvent?.Invoke();
        }

        #endregion
    }
}
