/*
 * Serializable H, S and V values, each limited to 0.01 to 1 in the inspector.
 */
using System;
using UnityEngine;

[Serializable]
public class ColorSpeed
{
    [Range(0.01f, 1f)]
    public float H;

    [Range(0.01f, 1f)]
    public float S;

    [Range(0.01f, 1f)]
    public float V;
}
