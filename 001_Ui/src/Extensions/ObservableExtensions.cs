/*
 * Holds back a source's result so it arrives no earlier than a minimum duration.
 */
using UniRx;

namespace Extensions
{
    public static class ObservableExtensions
    {
        public static IObservable<T> WithMinimumDuration<T>(this IObservable<T> source, System.TimeSpan minimumDuration)
        {
            var unit = Unit.Default;
            var fixedTimeObservable = Observable.Return(unit).Delay(minimumDuration);
        
            // Zip pairs items one to one, so only the first source result is passed on, once the
            // timer has fired. For example, a result ready at 200 ms with a 1 s minimum is
            // delivered at about 1 s.
            return source.Zip(fixedTimeObservable, (result,_) => result);
        }
    }
}
