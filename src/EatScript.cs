using UnityEngine;

/// <summary>
/// Added by SceneNine to the background of the last scene; each press on it is one bite, and
/// SceneNine brings the buttons in at five.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class EatScript : MonoBehaviour
{
    void OnMouseDown()
    {
        GameManager.Instance.EatCount = GameManager.Instance.EatCount + 1;
    }
}
