/*
 * Base component that holds a grid position, hidden from the inspector.
 */
using UnityEngine;

public class BasicElement : MonoBehaviour
{
	[HideInInspector]
	public Vector2		position;
}
