/*
 * Drags a wearable item onto a customer and back off again by moving this object's parent
 * transform. While the item is not put on, mouse-down fixes the screen depth and cursor offset and
 * asks MoveObjectManager to disable the other MoveObjects. Dragging then highlights the Customer
 * found on the put-on layer. Release either gives the item to that customer through GameManager or
 * snaps it back to its desk position. Once the item is put on and not flagged IsRightChoose,
 * Update lets a press on this object drag it off and returns it to the desk on release.
 */
using UnityEngine;
using MatchBeauty;

public class MoveObject : MonoBehaviour
{
    private MoveObjectManager  m_manager;

    /// <summary>
    /// Latches when a press on the put-on item raycasts onto this transform. Update then drags the
    /// item off, and any release clears the flag.
    /// </summary>
    [SerializeField] private bool hitToClothPart = false;
    /// <summary>
    /// Screen-space gap between the object and the cursor at press time, added back while dragging
    /// so the item keeps its grab point.
    /// </summary>
    [SerializeField] private Vector3 m_offset;
    /// <summary>
    /// Screen depth used for cursor-to-world conversion. It is taken from the parent at press and
    /// recomputed from desk z plus 0.05 when pulling off.
    /// </summary>
    [SerializeField] private float m_zCoord;
    [SerializeField] private BoxCollider m_boxCollider;
    [SerializeField] private Customer m_lastCustomer;
    [SerializeField] private LayerMask m_layerMaskTakeOff;
    [SerializeField] private LayerMask m_layerMaskPutOn;
    [SerializeField] public WearableItem m_wearableObject;
    [SerializeField] public Customer Customer;

    [SerializeField] private bool m_putOn;
    public bool IsRightChoose;

    public bool PutOn
    {
        get
        {
            return m_putOn;
        }
        set
        {
            m_putOn = value;
        }
    }

    /// <summary>
    /// WearableItem.Initialize calls this overload and MoveObjectManager.Initialize calls the
    /// other. Both must run before mouse input, since input uses the manager and the desk position.
    /// </summary>
    public void Initalize(WearableItem wearableItem)
    {
        m_wearableObject = wearableItem;
    }

    public void Initalize(MoveObjectManager manager)
    {
        m_manager = manager;
    }

    private void OnMouseDown()
    {
        if (m_putOn == false)
        {
            m_zCoord = Camera.main.WorldToScreenPoint(transform.parent.position).z;
            m_offset = Camera.main.WorldToScreenPoint(transform.position) - Input.mousePosition;
            m_manager.DisableOtherMoveObject(this);
        }
    }

    private void Update()
    {
        if (m_putOn && !IsRightChoose)
        {
            if (Input.GetMouseButton(0))
            {
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                Debug.DrawRay(ray.origin, ray.direction * 100, Color.red);
                RaycastHit hit;

                // Because this branch needs !hitToClothPart, every later held frame after the grab
                // latches falls through to the drag branch.
                if (Physics.Raycast(ray, out hit, 100, m_layerMaskTakeOff) && !hitToClothPart)
                {
                    Debug.Log(hit.transform.name);
                    if (hit.transform.CompareTag("ClothPart"))
                    {
                        // Only a hit on this exact transform latches the grab; hits on other
                        // ClothPart-tagged objects are ignored.
                        if(hit.transform == this.transform) hitToClothPart = true;
                    }
                }
                else if(hitToClothPart)
                {
                    Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, m_zCoord);
                    m_zCoord = Camera.main.WorldToScreenPoint(new Vector3(gameObject.transform.parent.position.x,
                                  gameObject.transform.parent.position.y, m_wearableObject.onDeskPosition.z + 0.05f)).z;
                    mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, m_zCoord);
                    gameObject.transform.parent.position = Camera.main.ScreenToWorldPoint(mousePos + new Vector3(m_offset.x + 2, m_offset.y));
                    // Called on every dragged frame, not once per grab.
                    GameManager.Instance.GetWearableObjectFromCustomer(Customer, m_wearableObject);
                }
            }

            if (Input.GetMouseButtonUp(0))
            {
                if (hitToClothPart)
                {
                    // Only a latched grab returns the item to the desk and clears PutOn; other
                    // releases leave the item on the customer.
                    gameObject.transform.parent.position = m_wearableObject.onDeskPosition;
                    m_lastCustomer = null;
                    m_putOn = false;
                }

                hitToClothPart = false;
            }
        }
    }

    private void OnMouseDrag()
    {
        if (m_putOn == false)
        {
            
            Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, m_zCoord);
            gameObject.transform.parent.position = Camera.main.ScreenToWorldPoint(mousePos + new Vector3(m_offset.x, m_offset.y));
        
            if(m_putOn)
            {
                Debug.Log("Get Object");
                m_zCoord = Camera.main.WorldToScreenPoint(new Vector3(gameObject.transform.parent.position.x,
                  gameObject.transform.parent.position.y, m_wearableObject.onDeskPosition.z + 0.05f)).z;
                mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, m_zCoord);
                gameObject.transform.parent.position = Camera.main.ScreenToWorldPoint(mousePos + new Vector3(m_offset.x + 2, m_offset.y));
                GameManager.Instance.GetWearableObjectFromCustomer(Customer, m_wearableObject);
            }
            else
            {
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                Debug.DrawRay(ray.origin, ray.direction * 10, Color.yellow);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit, 100, m_layerMaskPutOn))
                {
                    // GetComponentInParent lets any collider on the put-on layer inside a
                    // Customer's hierarchy count as that customer.
                    Customer customer = hit.transform.GetComponentInParent<Customer>();

                    if (customer != null)
                    {
                        if (m_lastCustomer != null)
                        {
                            if (customer != m_lastCustomer)
                            {
                                m_lastCustomer.UnHighlight();
                            }
                        }

                        m_lastCustomer = customer;
                        m_lastCustomer.Highlight();
                    }
                }
                else if (m_lastCustomer != null)
                {
                    m_lastCustomer.UnHighlight();
                    m_lastCustomer = null;
                }
            }
        }
    }

    private void OnMouseUp()
    {
        if (m_putOn == false)
        {
            Cursor.visible = true;
            // A drop while a customer is highlighted hands the item over and marks it put on. The
            // highlight is not cleared here.
            if (m_lastCustomer != null && m_putOn == false)
            {
                GameManager.Instance.PutWearableObjectToCustomer(m_lastCustomer, m_wearableObject);
                m_putOn = true;
            }
            else if (m_putOn || (m_lastCustomer == null && m_putOn == false))
            {
                // Otherwise the parent returns to the position WearableItem.Initialize recorded,
                // and the drag state resets.
                gameObject.transform.parent.position = m_wearableObject.onDeskPosition;
                m_lastCustomer = null;
                m_putOn = false;
                hitToClothPart = false;
            }
        }
    }

    private Vector3 GetMouseWorldPosition()
    {
        Vector3 mousePoint = Input.mousePosition;
        mousePoint.z = m_zCoord;
        return Camera.main.ScreenToWorldPoint(mousePoint);
    }

    /// <summary>
    /// WearableItem.Hide calls this so that a later pull-off reports this customer to GameManager.
    /// </summary>
    public void SetCustomer(Customer customer)
    {
        Customer = customer;
    }
}
