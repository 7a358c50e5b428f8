/*
 * Declares InGameManager as a MonoBehaviour with no fields or methods, so attaching it to a
 * GameObject adds no behaviour of its own.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

using RenreVex.MapRelatedFunctions;
using UnityEngine.Networking;
using System.Runtime.Serialization.Formatters.Binary;

using RenreVex.UI.InGame;

public class InGameManager : MonoBehaviour {

}
