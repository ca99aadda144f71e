/*
 * Adapts AbstractLabelLocalization to Unity UI Text, writing text and fonts straight onto the Text
 * component. RequireComponent guarantees that component sits on the same GameObject, where the
 * label search looks for it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Localization
{
    [RequireComponent(typeof(Text))]
    public class TextLocalization : AbstractLabelLocalization<Text>
    {
        public TextLocalization()
        {
            
        }

        protected override void SetLabelText(Text label, string text)
        {
            label.text = text;
        }

        protected override void SetLabelFont(Text label, Object font)
        {
            // A font object that is not a Font becomes null here.
            label.font = font as Font;
        }

        protected override bool IsDynamicText(Text label)
        {
            return LocalizationManager.IsDynamicText(label.text);
        }

        protected override string GetDefaultFontId(Text label)
        {
            // A Text without a font has no default font id, so null is stored.
            return label.font == null ? null : LocalizationManager.GetDefaultFontId(label.font);
        }
    }
}
