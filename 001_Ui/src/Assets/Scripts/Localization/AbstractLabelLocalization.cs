/*
 * Keeps one Unity text component on this same GameObject filled with localized text and, when
 * dynamic fonts are enabled, a matching font. Every public Refresh overload caches its replacement
 * values and then takes one shared path: find the label once, fetch text through the chosen
 * lookup, optionally uppercase it, and hand the result to the subclass setters. Start does the
 * first refresh and subscribes to language changes, and each language change replays the cached
 * replacements. OnDestroy drops the caches and unsubscribes.
 */
using System;
using Garvotor.Logger;
using UnityEngine;

namespace Assets.Scripts.Localization
{
    public abstract class AbstractLabelLocalization<T> : LabelLocalization, ILabelLocalization where T : UnityEngine.Component
    {
        /// <summary>
        /// Stays null until SearchLabels finds a T on this GameObject; shouldSearchLabel depends on
        /// it, so the search repeats on each refresh until a component is found.
        /// </summary>
        protected LabelInfo<T> _label;

        /// <summary>
        /// Replacement values from the last Refresh call, replayed by ForceRefresh after a language
        /// change. Neither setter clears the other cache, so once a dictionary has been set it
        /// always takes priority over params.
        /// </summary>
        private object[] _lastReplaceParams;
        private System.Collections.Generic.Dictionary<string, object> _lastReplaceDictionary;

        private ILocalizationManager _localizationManager;

        private bool refreshOnInit = true;

        public ILocalizationManager LocalizationManager
        {
            get
            {
                // Resolved through ApplicationContext on every access rather than cached.
                return ApplicationContext.Get().GetApplicationComponent().GetLocalizationManager();
            }
        }

        protected AbstractLabelLocalization()
        {

        }

        public override bool MissingTID
        {
            // True when the label is not ignored and its id is empty or still the default
            // placeholder.
            get { return !IgnoreLocalization && (localizationId == LabelLocalization.DEFAULT_ID || string.IsNullOrEmpty(localizationId)); }
        }

        public override string Tid
        {
            get
            {
                return localizationId;
            }
        }

        void Start()
        {
            if (refreshOnInit)
            {
                // Passing shouldSearchLabel leaves fonts out of this call only when the label
                // still has to be found. In that case the search itself runs a full text-and-font
                // refresh first.
                ForceRefresh(shouldSearchLabel);
            }

            if (localizationId == LabelLocalization.DEFAULT_ID)
            {
                DLog.WarningFormat("Missing TID - GameObject: {0} - Parent: {1}", gameObject.name, transform.parent != null ? transform.parent.name : "null");
            }

            // Subscribed after the first refresh; OnDestroy removes the handler.
            LocalizationManager.LanguageChanged += OnLocalizationChanged;
        }

        void OnDestroy()
        {
            _lastReplaceDictionary = null;
            _lastReplaceParams = null;

            if (LocalizationManager != null)
            {
                LocalizationManager.LanguageChanged -= OnLocalizationChanged;
            }
        }

        public override void Refresh()
        {
            Refresh(GetText, !shouldSearchLabel);
        }

        public override void RefreshTemplate(System.Collections.Generic.Dictionary<string, object> replaceObjs)
        {
            _lastReplaceDictionary = replaceObjs;
            Refresh(GetTextDictionary, !shouldSearchLabel);
        }

        public override void Refresh(System.Collections.Generic.Dictionary<string, object> replaceObjs)
        {
            // Maps named values to positions in ReplaceKeys order. For example, keys [name, count]
            // with a dictionary holding only name give [nameValue, "!!count"].
            if (ReplaceKeys.Length > 0)
            {
                var lastReplaceParams = new object[ReplaceKeys.Length];
                for (int i = 0; i < ReplaceKeys.Length; i++)
                {
                    if (replaceObjs.ContainsKey(ReplaceKeys[i]))
                    {
                        lastReplaceParams[i] = replaceObjs[ReplaceKeys[i]];
                    }
                    else
                    {
                        // We don't want to throw an exception for missing params. Instead, we have a marker.
                        lastReplaceParams[i] = "!!" + ReplaceKeys[i];
                    }
                    Refresh(lastReplaceParams);
                }
            }

            else
            {
                Refresh();
            }
        }

        public override void Refresh(object replaceObj)
        {
            _lastReplaceParams = new object[] { replaceObj };
            Refresh(GetTextParams, !shouldSearchLabel);
        }

        public override void Refresh(object[] replaceObjs)
        {
            _lastReplaceParams = replaceObjs;
            Refresh(GetTextParams, !shouldSearchLabel);
        }

        protected void Refresh(Func<string, string> getText, bool onlyDynamics)
        {
            TrySearchLabels();
            // onlyDynamics is inverted into setFont. The public overloads pass !shouldSearchLabel,
            // so once the label is known they update the text only and leave the font alone.
            Refresh(getText, _label, !onlyDynamics);
        }

        protected void Refresh(Func<string, string> getText, LabelInfo<T> labelInfo, bool setFont)
        {
            // With IgnoreLocalization set, the label text is left untouched, but the font can
            // still be swapped.
            if (!IgnoreLocalization)
            {
                string text = getText(labelInfo.localeKey);
                if (UpperCase)
                    text = text.ToUpper();

                SetLabelText(labelInfo.label, text);
            }

            if (LocalizationManager.DynamicFontsEnabled && setFont)
            {
                // fontId was captured when the label was found, so the chosen font follows the
                // label's original font, not its current one.
                SetLabelFont(labelInfo.label, LocalizationManager.GetFont(labelInfo.fontId));
            }
        }

        protected class LabelInfo<T1>
        {
            public readonly T1 label;
            public readonly string localeKey;
            public readonly string fontId;

            public LabelInfo(T1 label, string localeKey, string fontId)
            {
                this.label = label;
                this.localeKey = localeKey;
                this.fontId = fontId;
            }
        }

        protected abstract void SetLabelText(T label, string text);
        protected abstract void SetLabelFont(T label, UnityEngine.Object font);

        protected abstract bool IsDynamicText(T label);
        protected abstract string GetDefaultFontId(T label);

        protected bool shouldSearchLabel { get { return _label == null; } }

        private string GetText(string key)
        {
            return LocalizationManager.GetText(key, 256);
        }

        private string GetTextDictionary(string key)
        {
            return LocalizationManager.GetText(key, _lastReplaceDictionary, 256);
        }

        private string GetTextParams(string key)
        {
            return LocalizationManager.GetText(key, _lastReplaceParams);
        }

        void OnLocalizationChanged(object sender, LanguageChangedEventArgs args)
        {
            // First rewrites the plain text and font in the new language. ForceRefresh(true) then
            // reapplies any cached replacements as text only.
            DoFirstTextsRefresh();

            ForceRefresh(true);
        }

        void ForceRefresh(bool onlyDynamic)
        {
            if (_lastReplaceDictionary != null)
            {
                Refresh(GetTextDictionary, onlyDynamic);
            }
            else if (_lastReplaceParams != null)
            {
                Refresh(GetTextParams, onlyDynamic);
            }
            else
            {
                Refresh(GetText, onlyDynamic);
            }
        }

        protected virtual void TrySearchLabels()
        {
            if (!shouldSearchLabel)
                return;

            SearchLabels(gameObject);
            // Runs a full text-and-font refresh as soon as the label has been searched.
            DoFirstTextsRefresh();
        }

        private void DoFirstTextsRefresh()
        {
            Refresh(GetText, false);
        }

        private void SearchLabels(GameObject container)
        {
            // Only this GameObject is searched, not its children.
            T label = container.GetComponent<T>();
            if (label != null)
            {
                // The current localizationId is copied here, so later reassignments of it do not
                // reach this LabelInfo.
                _label = new LabelInfo<T>(label, localizationId, GetDefaultFontId(label));
            }
        }
    }
}
