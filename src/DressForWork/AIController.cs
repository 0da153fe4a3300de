/*
 * Drives the AI runner through the same calls as the player's controller. Initialize enables its
 * movement, GameStart sets the walk flag, StopWalk disables movement and sets the stop flag, and
 * StepForward sets the step flag during judging. Entering a changing area schedules one random
 * outfit choice through GameManager, which comes back in through OnChangeClothPart.
 */
using DG.Tweening;
using UnityEngine;

namespace DressForWork
{
    public class AIController : MonoBehaviour, IGameStart
    {
        [SerializeField]
        private AI m_AI;

        public AI AI { get => m_AI; }

        public void Initialize()
        {
            m_AI.PlayerMove.Active = true;
        }

        public void GameStart()
        {
            m_AI.Animator.SetBool(AnimatorParameter.Walk, true);
        }

        public void StopWalk()
        {
            m_AI.PlayerMove.Active = false;
            m_AI.Animator.SetBool(AnimatorParameter.StopWalk, true);
        }

        public void StepForward()
        {
            m_AI.Animator.SetBool(AnimatorParameter.StepForward, true);
        }

        public CharacterName CharacterName { get => m_AI.currentCharacterName; }
        public void OnChangeClothPart(CharacterName characterName, ClothPartName clothPartName)
        {
            m_AI.ChangeClothPartByCharacterName(characterName, clothPartName);
        }

        public void EnterToChangingArea(PlatformArea platformArea)
        {
            // Float Random.Range includes both ends, so a ChooseTime of 5 gives a delay between 0
            // and 4 seconds.
            float randomTime = Random.Range(0f, platformArea.ChooseTime - 1f);
            DOVirtual.DelayedCall(randomTime, () => {
                // Int Random.Range excludes its max, so the cast picks an index from 0 to the
                // count of names minus one.
                GameManager.Instance.OnAIChangeClothPart((CharacterName)Random.Range(0, System.Enum.GetNames(typeof(CharacterName)).Length));
            });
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
