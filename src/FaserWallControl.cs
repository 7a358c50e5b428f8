/*
 * Shows a faser wall's state: GoOn and GoOff shift light1's texture _Offset, and Update blinks
 * light2 by toggling its offset every 0.25 s. Awake creates the property blocks, so it must run
 * before GoOn or GoOff.
 */
using UnityEngine;

public class FaserWallControl : MonoBehaviour
{
	public MeshRenderer light1;

	public MeshRenderer light2;

	private MaterialPropertyBlock props1;

	private MaterialPropertyBlock props2;

	private bool blink;

	private float timer;

	private void Awake()
	{
		props1 = new MaterialPropertyBlock();
		props2 = new MaterialPropertyBlock();
	}

	public void GoOn()
	{
		props1.SetVector("_Offset", new Vector4(0.055f, 0f, 0f, 0f));
		light1.SetPropertyBlock(props1);
	}

	public void GoOff()
	{
		props1.SetVector("_Offset", new Vector4(0f, 0f, 0f, 0f));
		light1.SetPropertyBlock(props1);
	}

	public void Update()
	{
		if (blink)
		{
			props2.SetVector("_Offset", new Vector4(0.055f, 0f, 0f, 0f));
			light2.SetPropertyBlock(props2);
		}
		else
		{
			props2.SetVector("_Offset", new Vector4(0f, 0f, 0f, 0f));
			light2.SetPropertyBlock(props2);
		}
		timer += Time.deltaTime;
		if (timer > 0.25f)
		{
			timer = 0f;
			blink = !blink;
		}
	}
}
