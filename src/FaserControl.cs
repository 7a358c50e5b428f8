/*
 * Shows a faser switch's state on three lights by shifting a texture _Offset through
 * MaterialPropertyBlocks. GoOn and GoOff set the on flag and move light1 and light3, while Update
 * blinks light2 by toggling its offset every 0.25 s. Awake creates the blocks, so it must run
 * before GoOn or GoOff.
 */
using UnityEngine;

public class FaserControl : MonoBehaviour
{
	public Vector2 position;

	public MeshRenderer light1;

	public MeshRenderer light2;

	public MeshRenderer light3;

	private MaterialPropertyBlock props1;

	private MaterialPropertyBlock props2;

	private MaterialPropertyBlock props3;

	public Directions facing;

	public bool on;

	public int x;

	public int y;

	private bool blink;

	private float timer;

	/// <summary>
	/// Cell a block must land on to toggle this switch; position is the switch's own cell.
	/// </summary>
	public Vector2 switchPosition;

	private void Awake()
	{
		props1 = new MaterialPropertyBlock();
		props2 = new MaterialPropertyBlock();
		props3 = new MaterialPropertyBlock();
	}

	public void GoOn()
	{
		on = true;
		props1.SetVector("_Offset", new Vector4(0.055f, 0f, 0f, 0f));
		props3.SetVector("_Offset", new Vector4(0f, 0f, 0f, 0f));
		light1.SetPropertyBlock(props1);
		light3.SetPropertyBlock(props3);
	}

	public void GoOff()
	{
		on = false;
		props1.SetVector("_Offset", new Vector4(0f, 0f, 0f, 0f));
		props3.SetVector("_Offset", new Vector4(0f, -0.102f, 0f, 0f));
		light1.SetPropertyBlock(props1);
		light3.SetPropertyBlock(props3);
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
