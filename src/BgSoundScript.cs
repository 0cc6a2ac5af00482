/*
 * Keeps the attached game object alive across scene loads, starting from Start.
 */
using UnityEngine;

public class BgSoundScript : MonoBehaviour {
	
	void Start () {
		DontDestroyOnLoad(gameObject);
	}
	
	void Update () {
	
	}
}
