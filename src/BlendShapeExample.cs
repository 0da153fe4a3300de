/*
 * Drives the first blend shape of the SkinnedMeshRenderer on the same object, starting from the
 * serialized weight and rising by one unit per frame until it reaches 100.
 */
using UnityEngine;

public class BlendShapeExample : MonoBehaviour
{
    [SerializeField] private float blendOne = 0.0f;
    [SerializeField] private float blendTwo = 0.0f;

    private int blendShapeCount;
    private SkinnedMeshRenderer skinnedMeshRenderer;
    private Mesh skinnedMesh;
    private float blendSpeed = 1.0f;
    private bool blendOneFinished = false;

    private void Awake()
    {
        skinnedMeshRenderer = GetComponent<SkinnedMeshRenderer>();
        skinnedMesh = GetComponent<SkinnedMeshRenderer>().sharedMesh;
    }
    private void Start()
    {
        blendShapeCount = skinnedMesh.blendShapeCount;
    }

    private void Update()
    {
        if (blendOne < 100)
        {
            // The weight is applied before the increment, so from 0 the frames write 0, 1, …, 99.
            // The step is per frame and is not scaled by frame time.
            skinnedMeshRenderer.SetBlendShapeWeight(0, blendOne);
            blendOne += blendSpeed;
        }
        else
        {
            blendOneFinished = true;
        }
    }
}
