/*
 * Desk item that remembers its starting position and, for bags and hair, its collider size.
 * Initialize records these and links the MoveObject back to this item. SetToDeskPosition and Show
 * restore them. Hide moves the item to a given position, records the customer on the MoveObject
 * and deactivates the visual object.
 */
using UnityEngine;

using MatchBeauty;

public class WearableItem : MonoBehaviour
{
    [SerializeField] public Vector3 onDeskPosition;
    [SerializeField] public Vector3 onDeskColliderSize;
    [SerializeField] private CharacterName m_characterName;
    [SerializeField] private ClothPartName m_clothPartName;
    [SerializeField] private MoveObject m_moveObject;

    [SerializeField] public BoxCollider BoxCollider;

    [SerializeField] public GameObject m_object;

    [SerializeField] public float blendShapeValue;

    public MoveObject MoveObject
    {
        get
        {
            return m_moveObject;
        }
    }

    public void Initialize()
    {
        onDeskPosition = transform.position;
        // Only Bag and Hair colliders are captured and restored; other parts keep whatever size
        // they have.
        if (ClothPartName == ClothPartName.Bag ||
            ClothPartName == ClothPartName.Hair)
            onDeskColliderSize = BoxCollider.size;
        m_moveObject.Initalize(this);
    }

    public void SetToDeskPosition()
    {
        this.transform.position = onDeskPosition;
        if (ClothPartName == ClothPartName.Bag ||
            ClothPartName == ClothPartName.Hair)
            BoxCollider.size = onDeskColliderSize;
        // Clearing PutOn makes MoveObject treat the item as draggable from the desk again.
        m_moveObject.PutOn = false;
        m_object.SetActive(true);
    }

    public CharacterName CharacterName
    {
        get
        {
            return m_characterName;
        }
    }


    public ClothPartName ClothPartName
    {
        get
        {
            return m_clothPartName;
        }
    }

    public void Hide(Vector3 newPosition, Customer customer)
    {
        this.gameObject.transform.position = newPosition;
        m_moveObject.SetCustomer(customer);
        // Only m_object is deactivated; this object itself stays active at newPosition.
        m_object.SetActive(false);
    }

    public void Show()
    {
        if (ClothPartName == ClothPartName.Bag ||
            ClothPartName == ClothPartName.Hair)
            BoxCollider.size = onDeskColliderSize;
        m_object.SetActive(true);
    }

    public void DisableCollider()
    {
        BoxCollider.enabled = false;
    }
}
