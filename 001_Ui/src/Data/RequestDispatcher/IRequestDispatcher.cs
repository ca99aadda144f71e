/*
 * Takes a UnityWebRequest builder function and returns an observable of T.
 */
using System;
using UniRx;
using UnityEngine.Networking;

namespace Data.RequestDispatcher
{
    public interface IRequestDispatcher
    {
        IObservable<T> Request<T>(Func<UnityWebRequest> requestBuilderFunction);
    }
}
