/*
 * Carries the data for one tutorial billboard: localization keys for the title and body, the
 * screen position, the tutor's facial expression, an optional callback and whether the back button
 * may dismiss it. The full constructor sets every property, and the shorter overloads pass an
 * empty title key, which BillboardHint treats as "no title".
 */
using System;

namespace Assets.Scripts.Ui.Widgets.Tutorial
{
    public class BillBoardInfo
    {
        /// <summary>
        /// Read by BillboardHint as an index into its sprite array, so the enum's integer value
        /// selects the sprite.
        /// </summary>
        public TutorExpression TutorExpressions;
        public String TitleKey { get; private set; }
        public String ContentKey { get; private set; }
        public BillBoardPosition BillBoardPosition { get; private set; }
        public bool IsDismissable { get; private set; }

        /// <summary>
        /// Optional callback, run by BillboardHint.ExecuteOutAction only when it is not null.
        /// </summary>
        public Action OutAction;

        public BillBoardInfo(string titleKey, string contentKey, BillBoardPosition billboardPosition,TutorExpression tutorExpressions, Action outAction = null, bool isDismissable = true)
        {
            TitleKey = titleKey;
            ContentKey = contentKey;
            BillBoardPosition = billboardPosition;
            TutorExpressions = tutorExpressions;
            OutAction = outAction;
            IsDismissable = isDismissable;
        }

        /// <summary>
        /// Leaves isDismissable at its default of true.
        /// </summary>
        public BillBoardInfo(string contentKey,  BillBoardPosition billboardPosition, TutorExpression tutorExpression, Action outAction = null) : this(String.Empty, contentKey, billboardPosition, tutorExpression, outAction) { }
        /// <summary>
        /// Overload resolution prefers this overload for a plain three-argument call, because it
        /// needs no default values filled in.
        /// </summary>
        public BillBoardInfo(string contentKey,  BillBoardPosition billboardPosition, TutorExpression tutorExpression) : this(String.Empty, contentKey, billboardPosition, tutorExpression, null) { }
        public BillBoardInfo(string contentKey,  BillBoardPosition billboardPosition, TutorExpression tutorExpression, bool isDismissable = true) : this(String.Empty, contentKey, billboardPosition, tutorExpression, null, isDismissable) { }
    }
}
