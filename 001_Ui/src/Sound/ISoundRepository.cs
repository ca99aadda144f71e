/*
 * Loads clips by SoundsId, either selected ones or all, through Unit observables, then returns
 * them by id and reports whether each is loaded.
 */
namespace Sound
{
    using UniRx;
    using UnityEngine;

    public interface ISoundRepository
    {
        IObservable<Unit> Load(params SoundsId[] soundsIds);
        IObservable<Unit> LoadAll();
        AudioClip Get(SoundsId soundsId);
        bool IsLoaded(SoundsId soundsId);
    }
}
