using UnityEngine;

namespace DressForWork
{
    public class Billboard : MonoBehaviour
    {
        public Texture Texture;
        public MeshRenderer MeshRenderer;
        public PlatformArea PlatformArea;

        public void SetIconTexture(Texture icon, PlatformArea platformArea)
        {
            // A fresh material is created unless the current one's name matches this area. It
            // takes that name, so later calls for the same area reuse it.
            var materialName = "Bilboard_Material_" + platformArea.name;
            if (MeshRenderer.sharedMaterial.name != materialName)
            {
                MeshRenderer.sharedMaterial = new Material(Shader.Find("Specular")) { name = materialName };
            }

            // This writes to the shared material, so every renderer using it shows the same icon.
            MeshRenderer.sharedMaterial.mainTexture = icon;
        }

    }
}
