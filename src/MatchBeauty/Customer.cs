/*
 * Keeps one customer's outfit state, with one slot per clothing part pairing a dropped item with
 * the matching cloth part on the model, and reacts to each placement with a happy or angry
 * animation. PutWearableObject looks up the cloth part for the item's character and part and shows
 * it. If the slot already held an item, it sends that item back to the desk, then stores the new
 * pairing and compares the item's character with the customer's objective. A correct match locks
 * the customer, marks it finished and asks GameManager to check whether the game is over.
 * GetWearableObject undoes a placement, and the played flags keep the Happy and Angry animator
 * booleans from both staying true.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

namespace MatchBeauty
{
    [System.Serializable]
    public class Customer : MonoBehaviour
    {
        /// <summary>
        /// Lookup from character to its cloth parts. Both PutWearableObject and GetWearableObject
        /// expect an entry for the item's character that holds a part for the item's slot.
        /// </summary>
        [SerializeField]
        public List<CustomerData> m_costumerDatas;

        [SerializeField]
        private Highlighter m_highlighter;

        [SerializeField]
        private Animator m_animator;

        /// <summary>
        /// Each slot is null while empty and gets a new pairing object on every placement.
        /// GameManager reads the slots through the read-only properties below.
        /// </summary>
        [SerializeField]
        private WearableItemWithClothPart m_selectedHair;

        [SerializeField]
        private WearableItemWithClothPart m_selectedUpperBody;

        [SerializeField]
        private WearableItemWithClothPart m_selectedLowerBody;

        [SerializeField]
        private WearableItemWithClothPart m_selectedSoes;

        [SerializeField]
        private WearableItemWithClothPart m_selectedBag;

        /// <summary>
        /// Records which mood boolean this script last set to true, so that showing the other mood
        /// clears it first.
        /// </summary>
        [SerializeField]
        private bool playedAngryAnimation;

        [SerializeField]
        private bool playedHappyAnimation;

        /// <summary>
        /// Blend shape 0 of this renderer is driven by shoe placement and by SetBlendShape.
        /// </summary>
        [SerializeField]
        private SkinnedMeshRenderer m_skinnedMeshRenderer;

        [SerializeField]
        private Particle m_particle;

        /// <summary>
        /// Disabled once the right item has been placed on this customer.
        /// </summary>
        [SerializeField]
        private BoxCollider BoxCollider;

        public List<CustomerData> CustomerDatas => m_costumerDatas;

        public WearableItemWithClothPart SelectedHair => m_selectedHair;

        public WearableItemWithClothPart SelectedUpeerBody => m_selectedUpperBody;

        public WearableItemWithClothPart SelectedLowerBody => m_selectedLowerBody;

        public WearableItemWithClothPart SelectedShoes => m_selectedSoes;

        public WearableItemWithClothPart SelectedBag => m_selectedBag;

        /// <summary>
        /// Set only by a correct placement and never cleared here. GameManager.CheckGameIsOver
        /// needs it true on every customer.
        /// </summary>
        public bool IsFinished;

        /// <summary>
        /// Target character. Any item whose CharacterName equals this one counts as the right
        /// choice.
        /// </summary>
        [Header("Customer Objective")]
        public CharacterNameWithBlendShapeValue CharacterNameWithBlendShapeValue;

        public ClothPartName ClothPartName;

        public void Initialize()
        {
            switch (ClothPartName)
            {
                case ClothPartName.Hair:
                    break;
                case ClothPartName.UpperBody:
                    break;
                case ClothPartName.LowerBody:
                    break;
                case ClothPartName.Shoes:
                    break;
                default:
                    break;
            }
        }

        public void PutWearableObject(WearableItem wearableItem)
        {
            // Find on a struct list returns a default entry when no character matches, and that
            // entry's null ClothDatas then throws. A missing part yields null, so the next line
            // throws.
            var clothPart = m_costumerDatas.Find(x => x.CharacterName == wearableItem.CharacterName).ClothDatas.Find(x => x.ClothPartName == wearableItem.ClothPartName);          
            // Shows the chosen part on the model before any earlier item in the slot is handled.
            clothPart.ClothPartGameObject.ForEach(x => x.gameObject.SetActive(true));

            // If the slot is already filled, the old item goes back to the desk and its cloth
            // objects are hidden. The block for the same part just below then stores the new item
            // in a fresh pairing.
            if (m_selectedHair != null && wearableItem.ClothPartName == ClothPartName.Hair)
            {
                m_selectedHair.WearableItem.SetToDeskPosition();

                m_selectedHair.ClothPart.ClothPartGameObject.ForEach(x => x.gameObject.SetActive(false));

                m_selectedHair.WearableItem = wearableItem;

                m_selectedHair.ClothPart = clothPart;

                m_selectedHair.ClothPart.SetWearableItem(wearableItem.MoveObject);


            }

            if (wearableItem.ClothPartName == ClothPartName.Hair)
            {
                m_selectedHair = new WearableItemWithClothPart();

                m_selectedHair.WearableItem = wearableItem;

                m_selectedHair.ClothPart = clothPart;

                m_selectedHair.ClothPart.SetWearableItem(wearableItem.MoveObject);

                // Hair and bag items take the size of the cloth part's collider, while the other
                // parts keep their own.
                wearableItem.BoxCollider.size = m_selectedHair.ClothPart.BoxCollider.size;

                // Hair, shoes and bag pass the part's world position to Hide, while upper and
                // lower body pass its local position.
                wearableItem.Hide(clothPart.transform.position, this);
            }

            if (m_selectedUpperBody != null && wearableItem.ClothPartName == ClothPartName.UpperBody)
            {
                m_selectedUpperBody.WearableItem.SetToDeskPosition();

                m_selectedUpperBody.ClothPart.ClothPartGameObject.ForEach(x => x.gameObject.SetActive(false));

                m_selectedUpperBody.WearableItem = wearableItem;

                m_selectedUpperBody.ClothPart = clothPart;

                m_selectedUpperBody.ClothPart.SetWearableItem(wearableItem.MoveObject);


            }


            if (wearableItem.ClothPartName == ClothPartName.UpperBody)
            {
                m_selectedUpperBody = new WearableItemWithClothPart();

                m_selectedUpperBody.WearableItem = wearableItem;

                m_selectedUpperBody.ClothPart = clothPart;

                m_selectedUpperBody.ClothPart.SetWearableItem(wearableItem.MoveObject);

                wearableItem.Hide(clothPart.transform.localPosition, this);
            }


            if (m_selectedLowerBody != null && wearableItem.ClothPartName == ClothPartName.LowerBody)
            {
                m_selectedLowerBody.WearableItem.SetToDeskPosition();

                m_selectedLowerBody.ClothPart.ClothPartGameObject.ForEach(x => x.gameObject.SetActive(false));

                m_selectedLowerBody.WearableItem = wearableItem;

                m_selectedLowerBody.ClothPart = clothPart;

                m_selectedLowerBody.ClothPart.SetWearableItem(wearableItem.MoveObject);


            }

            if (wearableItem.ClothPartName == ClothPartName.LowerBody)
            {
                m_selectedLowerBody = new WearableItemWithClothPart();

                m_selectedLowerBody.WearableItem = wearableItem;

                m_selectedLowerBody.ClothPart = clothPart;

                m_selectedLowerBody.ClothPart.SetWearableItem(wearableItem.MoveObject);

                wearableItem.Hide(clothPart.transform.localPosition, this);
            }


            if (m_selectedSoes != null && wearableItem.ClothPartName == ClothPartName.Shoes)
            {
                m_selectedSoes.WearableItem.SetToDeskPosition();

                m_selectedSoes.ClothPart.ClothPartGameObject.ForEach(x => x.gameObject.SetActive(false));

                m_selectedSoes.WearableItem = wearableItem;

                m_selectedSoes.ClothPart = clothPart;

                m_selectedSoes.ClothPart.SetWearableItem(wearableItem.MoveObject);


            }

            if (wearableItem.ClothPartName == ClothPartName.Shoes)
            {
                // Shoes also set blend shape 0 from the item whether or not it matches. For
                // example, an item with blendShapeValue 50 gives a weight of 50.
                m_skinnedMeshRenderer.SetBlendShapeWeight(0, wearableItem.blendShapeValue);

                m_selectedSoes = new WearableItemWithClothPart();

                m_selectedSoes.WearableItem = wearableItem;

                m_selectedSoes.ClothPart = clothPart;

                m_selectedSoes.ClothPart.SetWearableItem(wearableItem.MoveObject);

                wearableItem.Hide(clothPart.transform.position, this);
            }

            if (m_selectedBag != null && wearableItem.ClothPartName == ClothPartName.Bag)
            {
                m_selectedBag.WearableItem.SetToDeskPosition();

                m_selectedBag.ClothPart.ClothPartGameObject.ForEach(x => x.gameObject.SetActive(false));

                m_selectedBag.WearableItem = wearableItem;

                m_selectedBag.ClothPart = clothPart;

                m_selectedBag.ClothPart.SetWearableItem(wearableItem.MoveObject);


            }

            if (wearableItem.ClothPartName == ClothPartName.Bag)
            {
                m_selectedBag = new WearableItemWithClothPart();

                m_selectedBag.WearableItem = wearableItem;

                m_selectedBag.ClothPart = clothPart;

                m_selectedBag.ClothPart.SetWearableItem(wearableItem.MoveObject);

                wearableItem.BoxCollider.size = m_selectedBag.ClothPart.BoxCollider.size;

                wearableItem.Hide(clothPart.transform.position, this);
            }

            // The verdict compares only characters, not parts. With an objective of Nurse, any
            // Nurse item counts as correct, whatever its slot.
            if (CharacterNameWithBlendShapeValue.CharacterName == wearableItem.CharacterName)
            {
                ShowHappyAnimation();
                // Locks the match by turning off the cloth part component, the customer's collider
                // and the item's collider before setting IsFinished. The game-over check runs
                // last, so it already sees this customer as finished.
                clothPart.enabled = false;
                clothPart.MoveObject.IsRightChoose = true;
                BoxCollider.enabled = false;
                wearableItem.DisableCollider();
                IsFinished = true;
                GameManager.Instance.CheckGameIsOver();
            }
            else
            {
                ShowAngryAnimation();
            }
        }

        /// <summary>
        /// Called when an item is taken off. When replace is true, the slot now holds another item
        /// and is left as it is.
        /// </summary>
        public void GetWearableObject(WearableItem wearableItem, bool replace)
        {
            if (!replace)
            {
                if (wearableItem.ClothPartName == ClothPartName.Hair)
                {
                    m_selectedHair = null;
                }

                if (wearableItem.ClothPartName == ClothPartName.UpperBody)
                {
                    m_selectedUpperBody = null;
                }
                if (wearableItem.ClothPartName == ClothPartName.LowerBody)
                {
                    m_selectedLowerBody = null;
                }
                if (wearableItem.ClothPartName == ClothPartName.Shoes)
                {
                    m_selectedSoes = null;
                }
                if (wearableItem.ClothPartName == ClothPartName.Bag)
                {
                    m_selectedBag = null;
                }
            }

            // The cloth objects are hidden in both cases, using the same lookup and preconditions
            // as PutWearableObject.
            var clothPart = m_costumerDatas.Find(x => x.CharacterName == wearableItem.CharacterName).ClothDatas.Find(x => x.ClothPartName == wearableItem.ClothPartName);
            clothPart.ClothPartGameObject.ForEach(x => x.gameObject.SetActive(false));
        }

        public void Highlight()
        {
            m_highlighter.HighLight();
        }

        public void UnHighlight()
        {
            m_highlighter.UnHighLight();
        }

        /// <summary>
        /// Plays the happy particle and sets Happy, first clearing Angry if this script last set
        /// it.
        /// </summary>
        public void ShowHappyAnimation()
        {
            m_particle.ShowHappyParticle();

            if (playedAngryAnimation)
            {
                m_animator.SetBool("Angry", false);
                playedAngryAnimation = false;
            }

            playedHappyAnimation = true;

            m_animator.SetBool("Happy", true);
        }

        public void ShowAngryAnimation()
        {
            m_particle.ShowAngryParticle();

            if (playedHappyAnimation)
            {
                m_animator.SetBool("Happy", false);
                playedHappyAnimation = false;
            }

            playedAngryAnimation = true;

            m_animator.SetBool("Angry", true);
        }

        /// <summary>
        /// Clears Angry and hides its particle but leaves playedAngryAnimation set, so a later
        /// happy call still writes Angry false.
        /// </summary>
        public void FinishedAngryAnimation()
        {
            m_animator.SetBool("Angry", false);
            m_particle.HideAngryParticle();
        }

        /// <summary>
        /// Writes the weight straight to blend shape 0, the same shape that shoe placement drives.
        /// </summary>
        public void SetBlendShape(float value)
        {
            m_skinnedMeshRenderer.SetBlendShapeWeight(0, value);
        }

        public void FinishedHappyAnimation()
        {
            m_animator.SetBool("Happy", false);
            m_particle.HideHappyParticle();
        }
    }
}
