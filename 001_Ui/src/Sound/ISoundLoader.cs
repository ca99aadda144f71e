/*
 * Loads audio clips from one or more paths and emits them through a UniRx observable.
 */
namespace Sound
{
    using UnityEngine;
    using UniRx;

    public interface ISoundLoader
    {
        IObservable<AudioClip> LoadAll(params string[] paths);
    }
}
