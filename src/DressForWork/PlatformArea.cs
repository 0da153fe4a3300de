/*
 * A stretch of track tied to one cloth slot, with a choice time, length, billboard, trigger area
 * and ground. Initialize passes its trigger handlers to the AreaCollider along with itself, so the
 * triggers report this area. InitialPlatform stretches the collider and the ground along z to
 * PlatformLength.
 */
using UnityEngine;

namespace DressForWork
{
    public class PlatformArea : MonoBehaviour
    {
        public ClothPartName ClothPartName;
        public float ChooseTime;
        public float PlatformLength;
        public Billboard BillboardObject;
        public AreaCollider ColliderArea;
        public Transform Ground;

        public void Initialize(Events.OnTrigerEvent onTrigerEnter, Events.OnTrigerEvent onTrigerStay, Events.OnTrigerEvent onTrigerExit)
        {
            ColliderArea.Initialize(this, onTrigerEnter, onTrigerStay, onTrigerExit);
        }

        public void InitialPlatform()
        {
            // Only z changes, for both the collider size and the ground scale. PlatformLength 10
            // gives a z of 10 for each.
            ColliderArea.BoxCollider.size = new Vector3(ColliderArea.BoxCollider.size.x, ColliderArea.BoxCollider.size.y, PlatformLength);
            Ground.localScale = new Vector3(Ground.localScale.x, Ground.localScale.y, PlatformLength);
            // x and y stay as they are. z puts the billboard at the platform's near end, so a
            // length of 10 gives -5.
            BillboardObject.transform.localPosition = new Vector3(BillboardObject.transform.localPosition.x, BillboardObject.transform.localPosition.y, -(PlatformLength / 2));

            Fill();
        }

        public void Fill()
        {

        }
    }
}
