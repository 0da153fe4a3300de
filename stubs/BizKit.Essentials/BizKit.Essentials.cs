// Stand-in for BizKit.Essentials: Activatable (a behaviour switched on and off, ticking each frame
// while active) and TapDetector (raises OnTap when the left mouse button comes up).
using System;
using UnityEngine;

namespace BizKit.Essentials
{
    public class Activatable : MonoBehaviour
    {
        private bool m_active;

        /// <summary>
        /// Calls OnActivate or OnDeactivate when the value changes.
        /// </summary>
        public bool Active
        {
            get => m_active;
            set
            {
                if (m_active == value) return;
                m_active = value;
                if (value) OnActivate();
                else OnDeactivate();
            }
        }

        protected virtual void OnActivate()
        {
        }

        protected virtual void OnDeactivate()
        {
        }

        protected virtual void Tick()
        {
        }

        private void Update()
        {
            if (m_active) Tick();
        }
    }

    public class TapDetector : MonoBehaviour
    {
        public static event Action OnTap;

        private void Update()
        {
            if (Input.GetMouseButtonUp(0)) OnTap?.Invoke();
        }
    }
}
