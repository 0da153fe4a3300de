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
            // A fresh material is created unless the current one's name matches this area. New
            // materials never get that name, so every later call after a mismatch creates another
            // material.
            if (MeshRenderer.sharedMaterial.name != "Bilboard_Material_" + platformArea.name)
            {
                MeshRenderer.sharedMaterial = new Material(Shader.Find("Specular"));
            }

            // This writes to the shared material, so every renderer using it shows the same icon.
            MeshRenderer.sharedMaterial.mainTexture = icon;
        }

    }
}
