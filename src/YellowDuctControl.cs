/*
 * Inspector data for a duct element with two entry and exit direction pairs and a rotate flag, and
 * no behavior of its own.
 */
using UnityEngine;

public class YellowDuctControl : BasicElement
{
	public Directions direction1_entry;

	public Directions direction1_exit;

	public Directions direction2_entry;

	public Directions direction2_exit;

	public bool rotate;
}
