/*
 * Loads clips from Resources paths one after another and emits each, null if the load gives no
 * clip, then completes. A null path array gives an empty stream.
 */
using System.Collections.Generic;
using UniRx;
using UnityEngine;

namespace Sound {
    public class SoundLoader : ISoundLoader {
        public IObservable<AudioClip> LoadAll(params string[] paths) {
            return paths != null
                ? Observable.FromCoroutine<AudioClip>(observer => LoadSounds(observer, paths))
                : Observable.Empty<AudioClip>();
        }
        
        IEnumerator<AudioClip> LoadSounds(IObserver<AudioClip> observer, string[] paths) {
            var loadedSounds = 0;
            while (loadedSounds < paths.Length) {
                AudioClip loadedSound = Resources.Load(paths[loadedSounds]) as AudioClip;
                observer.OnNext(loadedSound);
            
                // Yields a frame after indices 0, 5, 10 and so on; 12 paths span three yields.
                if (loadedSounds % 5 == 0) {
                    yield return null;
                }
                loadedSounds++;
            }
            observer.OnCompleted();
        }
    }
}
