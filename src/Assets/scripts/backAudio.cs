/*
 * Holds two assignable audio clips; its Start and Update methods do nothing.
 */
using UnityEngine;

public class backAudio : MonoBehaviour {
    /// <summary>
    /// Инициализация отображения
    /// </summary>
    public AudioClip start1, main;
   
	void Start () {
        
    }

	void Update () {
        
	}
}
