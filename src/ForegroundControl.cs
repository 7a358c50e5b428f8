using UnityEngine;

/// <summary>
/// Sits on a level's foreground canvas (FaseInfo.foreground). When the player starts the level
/// from it, UIFunctions.SetGameStartFromForeground plays "Out" on animationOut to clear it away.
/// </summary>
public class ForegroundControl : MonoBehaviour
{
    public Animator animationOut;
}
