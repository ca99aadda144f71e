/*
 * Collects disposables and disposes them together. Add returns the disposer for chaining and
 * accepts null, which Dispose skips. Dispose then empties the list, so a second call does nothing
 * and the instance can be refilled.
 */
using System;
using System.Collections.Generic;

namespace Garvotor.Utilities.Rx
{
    public class Disposer : IDisposable
    {
        private List<IDisposable> disposables = new List<IDisposable>();

        public static Disposer Create()
        {
            return new Disposer();
        }

        public Disposer Add(IDisposable disposable)
        {
            disposables.Add(disposable);
            return this;
        }

        public void Dispose()
        {
            foreach (IDisposable disposable in disposables)
            {
                if(disposable != null)
                    disposable.Dispose();
            }
            
            disposables.Clear();
        }
    }
}
