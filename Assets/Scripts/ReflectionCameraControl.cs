/*
 * Inverts face culling while this camera renders and restores it afterwards or on destroy; after
 * rendering, the camera's target becomes MirrorReflection.m_ReflectionTexture.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class ReflectionCameraControl : MonoBehaviour
{

void OnPreRender()
{
	GL.SetRevertBackfacing(true);
}
void OnPostRender()
{
	GetComponent<Camera>().targetTexture = MirrorReflection.m_ReflectionTexture;
	GL.SetRevertBackfacing(false);
}

void OnDestroy()
{
	GL.SetRevertBackfacing(false);
}

}
