/*
 * Fades every UI Graphic on the same GameObject by writing each tweened float into that graphic's
 * alpha channel while keeping its RGB values.
 */
using System.Collections.Generic;
using UniRx;
using UnityEngine.UI;

namespace Garvotor.Fenix.UnityDelivery.Widgets
{
    public class AlphaTweener : FloatTweener
    {
        private IEnumerable<Graphic> uiElements;
        
        public override UniRx.IObservable<UniRx.Unit> Play()
        {
            return Tween().Do(SetAlpha).Select(_ => UniRx.Unit.Default);
        }

        protected override void Awake()
        {
            // Must run before base.Awake, which may start playback whose first value is applied at
            // once.
            uiElements = GetComponents<Graphic>();
            base.Awake();
        }

        private void SetAlpha(float a)
        {
            foreach (var element in uiElements)
            {
                var color = element.color;
                element.color = new UnityEngine.Color(color.r, color.g, color.b, a);
            }
        }
    }
}
