using System.Collections.Generic;
using UnityEngine.UI;

namespace Assets.Scripts.Localization {
    /// <summary>
    /// A single plain argument binds to Refresh(object), an object[] to the params overload, and a
    /// Dictionary&lt;string, object&gt; to its own overload.
    /// </summary>
    public interface ILabelLocalization {
        /// <summary>
        /// Refreshes tid if the LabelLocalization has one, this will refresh and replace template strings.
        /// </summary>
        void Refresh();

        /// <summary>
        /// Refreshes tid if the LabelLocalization has one, this will refresh and replace template strings according to Object replaceObj.
        /// </summary>
        void Refresh(object replaceObj);

        /// <summary>
        /// Refreshes tid if the LabelLocalization has one, this will refresh and replace template strings according to Dictionary replaceObjs.
        /// </summary>
        void Refresh(Dictionary<string, object> replaceObjs);

        /// <summary>
        /// Refreshes tid if the LabelLocalization has one, this will refresh and replace template strings according to Object[] replaceObjs.
        /// </summary>
        void Refresh(params object[] replaceObjs);

        void RefreshTemplate(Dictionary<string, object> replaceObjs);

        /// <summary>
        /// True when the label has no tid to refresh.
        /// </summary>
        bool MissingTID { get; }

        string Tid { get; }
    }
}
