using Cinemachine;
using UnityEngine;

namespace DressForWork
{
    /// <summary>
    /// Switches the live virtual camera by giving it the top priority.
    /// </summary>
    public class CameraManager : MonoBehaviour
    {
        [SerializeField]
        private CinemachineVirtualCamera m_followCamera;
        [SerializeField]
        private CinemachineVirtualCamera m_judgmentCamera;
        [SerializeField]
        private CinemachineVirtualCamera m_playerJudgmentCamera;
        [SerializeField]
        private CinemachineVirtualCamera m_aiJudgmentCamera;
        [SerializeField]
        private float m_cameraTweenDuration;

        /// <summary>
        /// Both Follow and LookAt are set to the player.
        /// </summary>
        public void Initialize(Player player)
        {
            m_followCamera.Follow = player.transform;
            m_followCamera.LookAt = player.transform;
            Activate(m_followCamera);
        }

        public void ActiveJudgmentCamera()
        {
            Activate(m_judgmentCamera);
        }

        public void ActivePlayerJudgmentCamera()
        {
            Activate(m_playerJudgmentCamera);
        }

        public void ActiveAIJudgmentCamera()
        {
            Activate(m_aiJudgmentCamera);
        }

        /// <summary>
        /// The time the blend to a newly live camera takes.
        /// </summary>
        public float CameraTweenDuration()
        {
            return m_cameraTweenDuration;
        }

        private void Activate(CinemachineVirtualCamera liveCamera)
        {
            foreach (var camera in new[] { m_followCamera, m_judgmentCamera, m_playerJudgmentCamera, m_aiJudgmentCamera })
            {
                // Every call resets all four cameras, so only the live camera has priority 1 and
                // Cinemachine blends to it.
                camera.Priority = camera == liveCamera ? 1 : 0;
            }
        }
    }
}
