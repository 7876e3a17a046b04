using UnityEngine;

/// <summary>
/// Plays the looping music; one instance lives on across scene loads.
/// </summary>
public class MusicManager : MonoBehaviour
{
	public static MusicManager Instance;
	
	void Awake()
	{
		// The main menu builds a music object on each visit; only the first one stays.
		if (Instance != null)
		{
			Destroy(gameObject);
			return;
		}
		
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}
	
	public void Play(bool on)
	{
		if (on)
		{
			audio.loop = true;
			audio.Play();
		}
		else audio.Stop();
	}
}
