/*
 * Central scene controller, reached through a lazily found singleton. On Start it initializes the
 * item and move-object managers and wires the three level buttons to LevelManager. It routes items
 * dropped onto and taken off a customer to Customer, working out whether a removal follows a
 * replacement. It plays celebration particles once every customer is finished.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace MatchBeauty
{
    public class GameManager : MonoBehaviour
    {
        #region Singleton
        private static GameManager instance;
        /// <summary>
        /// Searches the scene for a GameManager on access and caches it. The search repeats while
        /// none has been found.
        /// </summary>
        public static GameManager Instance
        {
            get
            {
                if (instance == null)
                    instance = FindObjectOfType<GameManager>();

                return instance;
            }
        }
        #endregion Singleton

        #region UI
        [SerializeField]
        private Button m_hairLevel;

        [SerializeField]
        private Button m_bagLevel;

        [SerializeField]
        private Button m_shoesLevel;

        #endregion UI

        #region Controllers
        [SerializeField]
        private WearableItemManager m_wearableItemManager;
        
        [SerializeField]
        private MoveObjectManager m_moveObjectManager;

        [SerializeField]
        private LevelManager m_levelManager;

        #endregion Controllers

        [SerializeField]
        private List<Customer> m_customers;

        [SerializeField]
        private List<ParticleSystem> m_particleSystems;

        [SerializeField]
        private Texture2D m_cursorIcon;

        /// <summary>
        /// This overload only swaps the customer list used by CheckGameIsOver and wires no buttons.
        /// </summary>
        public void Initialize(List<Customer> customers)
        {
            m_customers = customers;
        }

        void Start()
        {
            Initialize();
        }

        public void Initialize()
        {
            m_wearableItemManager.Initiazlie();
            m_moveObjectManager.Initialize();

            // Each button sets the selected level before calling LoadLevel, which reads it.
            m_hairLevel.onClick.AddListener(() => 
            {
                m_levelManager.m_selectLevel = LevelName.Hair;
                m_levelManager.LoadLevel();
            });

            m_bagLevel.onClick.AddListener(() => 
            {
                m_levelManager.m_selectLevel = LevelName.Bag;
                m_levelManager.LoadLevel();
            });

            m_shoesLevel.onClick.AddListener(() => 
            {
                m_levelManager.m_selectLevel = LevelName.Shoes;
                m_levelManager.LoadLevel();
            });
        }

        public void CreateLevel()
        {

        }

        public void PutWearableObjectToCustomer(Customer selectedCustomer, WearableItem wearableItem)
        {

            // The highlight is removed before the item is placed.
            selectedCustomer.UnHighlight();

            selectedCustomer.PutWearableObject(wearableItem);
        }

        public void GetWearableObjectFromCustomer(Customer selectedCustomer, WearableItem wearableItem)
        {
            // Shows the item before the customer's slot is inspected.
            wearableItem.Show();

            
            // && binds tighter than ||. Replace is true when the item's own slot already holds a
            // different item, and then GetWearableObject does not clear the slot.
            bool replace = wearableItem.ClothPartName == ClothPartName.Hair && selectedCustomer.SelectedHair != null && selectedCustomer.SelectedHair.WearableItem != wearableItem ||
                wearableItem.ClothPartName == ClothPartName.UpperBody && selectedCustomer.SelectedUpeerBody != null && selectedCustomer.SelectedUpeerBody.WearableItem != wearableItem ||
                wearableItem.ClothPartName == ClothPartName.LowerBody && selectedCustomer.SelectedLowerBody != null && selectedCustomer.SelectedLowerBody.WearableItem != wearableItem ||
                wearableItem.ClothPartName == ClothPartName.Shoes && selectedCustomer.SelectedShoes != null && selectedCustomer.SelectedShoes.WearableItem != wearableItem ||
                wearableItem.ClothPartName == ClothPartName.Bag && selectedCustomer.SelectedBag != null && selectedCustomer.SelectedBag.WearableItem != wearableItem;


            // For example, taking hair item A off a customer whose hair slot still holds A gives
            // replace false, so the slot is cleared. If the slot holds B instead, replace is true
            // and B stays.
            selectedCustomer.GetWearableObject(wearableItem, replace);
        }

        public void CheckGameIsOver()
        {
            // TrueForAll is true for an empty list, so with no customers assigned the particles
            // play on the first check.
            if (m_customers.TrueForAll(x => x.IsFinished)) 
            {
                m_particleSystems.ForEach(x => x.Play());
            }
        }
    }
}
