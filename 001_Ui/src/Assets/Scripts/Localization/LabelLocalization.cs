using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Localization
{
    /// <summary>
    /// A label component whose text comes from a translation key. The fields are set in the
    /// prefab; localizationId may also be changed from code before a refresh.
    /// </summary>
    public abstract class LabelLocalization : MonoBehaviour
    {
        /// <summary>
        /// The id of a label nobody gave a key; it counts as a missing TID.
        /// </summary>
        public const string DEFAULT_ID = "TID_";

        public string localizationId = DEFAULT_ID;
        public bool IgnoreLocalization;
        public bool UpperCase;
        /// <summary>
        /// Names of the values a dictionary refresh fills in, in the order of the text's {0}, {1}...
        /// </summary>
        public string[] ReplaceKeys = new string[0];

        public abstract bool MissingTID { get; }
        public abstract string Tid { get; }

        public abstract void Refresh();
        public abstract void Refresh(object replaceObj);
        public abstract void Refresh(object[] replaceObjs);
        public abstract void Refresh(Dictionary<string, object> replaceObjs);
        public abstract void RefreshTemplate(Dictionary<string, object> replaceObjs);

        public void RefreshTemplateLabel(Dictionary<string, object> replaceObjs)
        {
            LocalizationHelper.RefreshTemplateLabel(this, replaceObjs);
        }
    }
}
