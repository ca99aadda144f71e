using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Localization
{
    /// <summary>
    /// Static helpers that refresh every LabelLocalization under a screen object. The returned
    /// arrays can be kept and passed back to skip another hierarchy search.
    /// </summary>
    public class LocalizationHelper
    {
        public LocalizationHelper()
        {

        }

        /**
         * refreshes dynamic labels and returns the dynamic labels found.
         * @param target
         * @param replaceObj Dictionay Object
         */
        public static LabelLocalization[] RefreshDynamicLabels(GameObject target, Dictionary<string, object> replaceObj)
        {
            // Includes inactive objects and the target itself.
            var dynamicLabels = target.GetComponentsInChildren<LabelLocalization>(true);
            int dynamicLabelCount = 0;

            foreach (LabelLocalization labelLocalization in dynamicLabels)
            {
                if (labelLocalization.ReplaceKeys.Length > 0)
                {
                    labelLocalization.Refresh(replaceObj);
                    // Compacts matches to the front of the same array. The write index never
                    // passes the read index, so no unread entry is overwritten.
                    dynamicLabels[dynamicLabelCount] = labelLocalization;
                    dynamicLabelCount++;
                }
            }

            // Example: 5 labels, 2 of them with ReplaceKeys, give a length-2 array. With no
            // matches the result is an empty array.
            System.Array.Resize(ref dynamicLabels, dynamicLabelCount);

            return dynamicLabels;
        }

        /**
         * Refresh dynamic labels when you have the result of "RefreshDynamicLabels"
         * @param dynamicLabels
         * @param replaceObj Dictionay Object
         */
        public static void RefreshDynamicLabels(LabelLocalization[] dynamicLabels, Dictionary<string, object> replaceObj)
        {
            foreach (var dynamicLabel in dynamicLabels)
            {
                RefreshDynamicLabel(dynamicLabel, replaceObj);
            }
        }

        /**
         * Refresh single dynamic label.
         * @param dynamicLabel
         * @param replaceObj Dictionay Object
         */
        public static void RefreshDynamicLabel(LabelLocalization dynamicLabel, Dictionary<string, object> replaceObj)
        {
            // Labels without ReplaceKeys are left untouched.
            if (dynamicLabel.ReplaceKeys.Length > 0)
            {
                dynamicLabel.Refresh(replaceObj);
            }
        }

        /**
         * refreshes template labels. Unlike dynamic labels, every label of this type is searched.
         * @param target
         * @param replaceObj Dictionay Object
         */
        public static LabelLocalization[] RefreshTemplateLabels(GameObject target, Dictionary<string, object> replaceObj)
        {
            var templateLabels = target.GetComponentsInChildren<LabelLocalization>(true);
            int templateLabelCount = 0;

            foreach (LabelLocalization labelLocalization in templateLabels)
            {
                // There is no ReplaceKeys filter here, so every label is refreshed and the resize
                // keeps the full length.
                labelLocalization.RefreshTemplate(replaceObj);
                templateLabels[templateLabelCount] = labelLocalization;
                templateLabelCount++;
            }

            System.Array.Resize(ref templateLabels, templateLabelCount);

            return templateLabels;
        }

        /**
         * Refresh template labels when you have the result of "RefreshTemplateLabels"
         * @param dynamicLabels
         * @param replaceObj Dictionay Object
         */
        public static void RefreshTemplateLabels(LabelLocalization[] dynamicLabels, Dictionary<string, object> replaceObj)
        {
            foreach (var dynamicLabel in dynamicLabels)
            {
                RefreshTemplateLabel(dynamicLabel, replaceObj);
            }
        }

        /**
         * Refresh single template label.
         * @param dynamicLabel
         * @param replaceObj Dictionay Object
         */
        public static void RefreshTemplateLabel(LabelLocalization dynamicLabel, Dictionary<string, object> replaceObj)
        {
            dynamicLabel.RefreshTemplate(replaceObj);

        }
    }
}
