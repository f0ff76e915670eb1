// Stand-in for the standard assets' planar reflection renderer: makes its reflection texture when it
// starts, renders nothing.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class MirrorReflection : MonoBehaviour
    {
        public static RenderTexture m_ReflectionTexture;

        void Start()
        {
            m_ReflectionTexture = new RenderTexture(256, 256, 16);
        }
    }
}
