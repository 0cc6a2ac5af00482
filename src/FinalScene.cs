using UnityEngine;

/// <summary>
/// Added by SceneNine to Scene_9.
/// </summary>
public class FinalScene : MonoBehaviour
{
}
