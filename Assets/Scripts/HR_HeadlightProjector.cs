/*
 * Each frame, mirrors a parent light's on/off state, colour and range onto this object's
 * projector, shaping its reach and angle.
 */
using UnityEngine;
public class HR_HeadlightProjector : MonoBehaviour
{
	private Projector projector;
	private Light headlight;
	private void Start()
	{
		projector = GetComponent<Projector>();
		headlight = GetComponentInParent<Light>();
		// Copies the material so tinting changes this projector only, not the shared asset.
		projector.material = new Material(projector.material);
	}
	private void Update()
	{
		if (!headlight.enabled)
		{
			projector.enabled = false;
			return;
		}
		projector.enabled = true;
		projector.material.color = headlight.color * headlight.intensity * 0.25f;
		// Range 50 gives 10 reach and 40 degrees; range 200 gives 40 and 30. Lerp clamps beyond
		// these.
		projector.farClipPlane = Mathf.Lerp(10f, 40f, (headlight.range - 50f) / 150f);
		projector.fieldOfView = Mathf.Lerp(40f, 30f, (headlight.range - 50f) / 150f);
	}
}
