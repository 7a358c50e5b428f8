/*
 * Switches a terminal light by setting the _Offset shader property through a property block on its
 * renderer, which leaves the shared material unchanged. The red and green flags choose which pair
 * of offsets is used.
 */
using UnityEngine;

public class TerminalLightControl : MonoBehaviour
{
	public bool red;

	public bool green;

	/// <summary>
	/// Created in Awake, so GoOn and GoOff depend on Awake having run.
	/// </summary>
	private MaterialPropertyBlock props;

	public MeshRenderer rend;

	private void Awake()
	{
		props = new MaterialPropertyBlock();
	}

	public void GoOn()
	{
		if (red)
		{
			props.SetVector("_Offset", new Vector4(-0.5f, -0.5f, 0f, 0f));
		}
		// If both flags are set, the green offset wins because it is written last.
		if (green)
		{
			props.SetVector("_Offset", new Vector4(-0.5f, -0.625f, 0f, 0f));
		}
		rend.SetPropertyBlock(props);
	}

	public void GoOff()
	{
		if (red)
		{
			props.SetVector("_Offset", new Vector4(-0.375f, -0.5f, 0f, 0f));
		}
		if (green)
		{
			props.SetVector("_Offset", new Vector4(-0.375f, -0.625f, 0f, 0f));
		}
		rend.SetPropertyBlock(props);
	}
}
