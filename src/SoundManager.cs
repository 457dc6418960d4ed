using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays the game's clips on a fixed number of channels, added to its object at Awake.
/// </summary>
public class SoundManager : MonoBehaviour {

	public List<AudioClip> clips;
	public int channelCount;
	public AudioSource[] _channels;

	void Awake () {
		_channels = new AudioSource[channelCount];
		for(int i = 0; i < channelCount; i++){
			_channels[i] = gameObject.AddComponent<AudioSource>();
		}
	}

	public void PlaySound (int clip, bool loop, float volume) {
		// The first free channel plays it; with none free the sound is dropped.
		for(int i = 0; i < channelCount; i++){
			if(!_channels[i].isPlaying){
				_channels[i].clip = clips[clip];
				_channels[i].loop = loop;
				_channels[i].volume = volume;
				_channels[i].Play();
				return;
			}
		}
	}
}
