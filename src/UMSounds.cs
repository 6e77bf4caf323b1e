/*
 * Gives each non-null clip in GameSounds its own AudioSource on this object, stored at the same
 * index in the static GameSoundsA. If MainMenMusic is assigned, it plays in a loop on a new
 * object.
 */
using UnityEngine;
[System.Serializable]
public class UMSounds : MonoBehaviour {
	public AudioClip MainMenMusic;
	GameObject MainMenMusicObj;
	public float MainMusicVolume = 1;
	GameObject ThisObject;
	int SoundsCount;
	public AudioClip[] GameSounds = new AudioClip[20];
	[System.NonSerialized]
	public static AudioSource[] GameSoundsA = new AudioSource[20];
		
	public virtual void  Start (){
		SoundsCount = GameSounds.Length - 1;
		ThisObject = gameObject;
		
		for (; SoundsCount != -1; SoundsCount--){
		
		if(GameSounds[SoundsCount] != null){
		
		GameSoundsA[SoundsCount] = ThisObject.AddComponent(typeof(AudioSource)) as AudioSource;
		GameSoundsA[SoundsCount].clip = GameSounds[SoundsCount];
		};};
	
		if(MainMenMusic != null){
			MainMenMusicObj = new GameObject("Main Men Music");
			MainMenMusicObj.AddComponent(typeof(AudioSource));
			((AudioSource)MainMenMusicObj.GetComponent(typeof(AudioSource))).clip = MainMenMusic;
			((AudioSource)MainMenMusicObj.GetComponent(typeof(AudioSource))).loop = true;
			((AudioSource)MainMenMusicObj.GetComponent(typeof(AudioSource))).volume = MainMusicVolume;
				((AudioSource)MainMenMusicObj.GetComponent(typeof(AudioSource))).Play();
		}
	}
	public virtual void  Update (){
		// Connector.PlaySound works as a request flag: a non-zero index is played and then reset
		// to 0, so slot 0 can only be played by calling SoundPlay directly.
		if(Connector.PlaySound != 0){
			SoundPlay(Connector.PlaySound);
			Connector.PlaySound = 0;
		}
	}
	public static  void  SoundPlay ( int Mode  ){
		GameSoundsA[Mode].Play();
	}
}
