/*
 * Fills its required Text component with UIFunctions.GetAppVersion() when Start runs.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RenreVex.UI.MainMenu
{
[RequireComponent(typeof(Text))]
public class AppVersion : MonoBehaviour
{
    private void Start()
    {
        GetComponent<Text>().text = UIFunctions.GetAppVersion();
    }
}
}
