/*
 * Keeps a list of masks, each a sprite with a price and name; the first MaskManager persists
 * across scenes and later copies destroy themselves.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Masks
{
    public Sprite mask;
    public int price = 0;
    public string name = null;
}

public class MaskManager : MonoBehaviour
{
    public static MaskManager instance;

    public List<Masks> masks = new List<Masks>();

    #region Start

    void Awake()
    {
        if (instance == null)
        {
            DontDestroyOnLoad(gameObject);
            instance = this;
        }
        else if (instance != this) { Destroy(gameObject); }
    }

    #endregion
}
