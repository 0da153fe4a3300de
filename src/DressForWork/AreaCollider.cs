/*
 * Relays Unity trigger callbacks for one box collider to the handlers given in Initialize, passing
 * the owning PlatformArea instead of the colliding object. Initialize must run before any trigger
 * fires, because the handlers are invoked without a null check.
 */
using UnityEngine;

namespace DressForWork
{
    public class AreaCollider : MonoBehaviour
    {
        [SerializeField] private BoxCollider m_boxCollider;
        private PlatformArea m_platformArea;
        private Events.OnTrigerEvent m_onTrigerEnterEvent;
        private Events.OnTrigerEvent m_onTrigerStayEvent;
        private Events.OnTrigerEvent m_onTrigerExitEvent;
        public BoxCollider BoxCollider { get => m_boxCollider; }
        public void Initialize(PlatformArea platformArea, Events.OnTrigerEvent onTrigerEnter, Events.OnTrigerEvent onTrigerStay, Events.OnTrigerEvent onTrigerExit)
        {
            this.m_platformArea = platformArea;
            // Handlers are added with +=, so a second Initialize makes each trigger call both
            // copies.
            m_onTrigerEnterEvent += onTrigerEnter;
            m_onTrigerStayEvent += onTrigerStay;
            m_onTrigerExitEvent += onTrigerExit;
        }

        private void OnTriggerEnter(Collider other)
        {
            // Any collider sets this off; other is never checked.
            m_onTrigerEnterEvent(m_platformArea);
        }

        private void OnTriggerStay(Collider other)
        {
            m_onTrigerStayEvent(m_platformArea);
        }

        private void OnTriggerExit(Collider other)
        {
            m_onTrigerExitEvent(m_platformArea);
        }
    }
}
