/*
 * Player-side counterpart of the AI controller with the same calls. Initialize enables movement,
 * GameStart sets the walk flag, StopWalk disables movement and sets the stop flag, and StepForward
 * sets the step flag for judging. OnChangeClothPart forwards slot changes from GameManager's
 * player event to the Player model. The changing-area and item methods do nothing; the player's
 * choices arrive through UI icon clicks.
 */
using UnityEngine;

namespace DressForWork
{
    public class PlayerController : MonoBehaviour, IGameStart
    {
        [SerializeField]
        private Player m_Player;

        public Player Player { get => m_Player; }

        public void Initialize()
        {
            m_Player.PlayerMove.Active = true;
        }

        public void GameStart()
        {
            m_Player.Animator.SetBool(AnimatorParameter.Walk, true);
        }

        public void StopWalk()
        {
            m_Player.PlayerMove.Active = false;
            m_Player.Animator.SetBool(AnimatorParameter.StopWalk, true);
        }

        public void StepForward()
        {
            m_Player.Animator.SetBool(AnimatorParameter.StepForward, true);
        }

        public CharacterName CharacterName {get => m_Player.currentCharacterName;}
        public void OnChangeClothPart(CharacterName characterName, ClothPartName clothPartName)
        {
            m_Player.ChangeClothPartByCharacterName(characterName, clothPartName);
        }

        public void EnterToChangingArea(PlatformArea platformArea)
        {
            
        }

        public void ExitFromChangingArea(PlatformArea platformArea)
        {
            
        }

        public void MovePlayer()
        {
            
        }

        public void ChangeItem(BodyPartName bodyPartName, Mesh mesh)
        {
           
        }
    }   
}
