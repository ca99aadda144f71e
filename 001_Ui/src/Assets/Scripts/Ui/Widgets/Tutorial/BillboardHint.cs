/*
 * Shows tutorial billboards. One of four child hint panels is chosen by the billboard position,
 * and its title, body and tutor sprite are filled in. SetBillboardInfo only stores the new info
 * and raises a flag. Start, or the next Update after the flag is raised, calls UpdateContent,
 * which hides the hint shown before and then shows the new one. The hint being replaced is
 * remembered in _previousHint when new info arrives. A BillBoardInfo must be set before Start
 * runs, because UpdateContent reads it without a null check.
 */
using System.Collections.Generic;
using Assets.Scripts.Localization;
using Ui.BackButton;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Ui.Widgets.Tutorial
{
    public class BillboardHint : MonoBehaviour, IBackPressedHandler
    {
        private const string TutorialLocalizationTemplateKey = "tutorial";
        private BillBoardInfo _billBoardInfo;
        private bool _newContentAvailable;

        private GameObject _currentImage;

        /// <summary>
        /// Names of the child objects looked up under this transform, one per supported position.
        /// </summary>
        private const string InMiddleRocky = "InMiddleRocky";
        private const string InDownRocky = "InDownRocky";
        private const string InUpRocky = "InUpRocky";
        private const string InMiddleRightRocky = "InMiddleRightRocky";

        /// <summary>
        /// Suffixes appended to "Intro" to build the Animator state a hint plays, for example
        /// "Intro" + "01" gives "Intro01".
        /// </summary>
        private const string InMiddleRockyAnim = "01";
        private const string InDownRockyAnim = "02";
        private const string InUpRockyAnim = "03";
        private const string InMiddleRightRockyAnim = "04";
        private const string TutorialExpressionImagePath = "HolderRocky01/RockyImg";

        private Dictionary<BillBoardPosition, Hint> _hints;
        private Hint _currentHint;
        private Hint _previousHint;
        private const string Intro = "Intro";
        /// <summary>
        /// Indexed by the integer value of TutorExpression, so the order of the array has to match
        /// the order of the enum.
        /// </summary>
        public Sprite[] tutorExpresions;

        public Animator Animator;

        public void Start()
        {
            ForceAnimate();
            LinkBillboardExpressions();
            UpdateContent();
        }

        /// <summary>
        /// Advances the Animator by zero seconds so its current state is evaluated at once, before
        /// any content is applied.
        /// </summary>
        private void ForceAnimate()
        {
            if (Animator != null)
            {
                Animator.Update(0.0f);
            }
        }

        /// <summary>
        /// The hide step has to come before the show step. When the old and new infos use the same
        /// position, both fields point to the same Hint, and the hint would end up hidden if the
        /// order were reversed.
        /// </summary>
        private void UpdateContent()
        {
            HidePreviousHint();
            ShowCurrentHint();
            ShowTitle();
            ShowContent();
            ShowTutorExpression();
        }

        /// <summary>
        /// Only these four positions have an entry. A position without one makes the dictionary
        /// lookup throw, and a missing child object fails at .gameObject.
        /// </summary>
        private void LinkBillboardExpressions()
        {
            _hints = new Dictionary<BillBoardPosition, Hint>();
            _hints[BillBoardPosition.InMiddle] = new Hint(transform.Find(InMiddleRocky).gameObject, InMiddleRockyAnim);
            _hints[BillBoardPosition.InDown] = new Hint(transform.Find(InDownRocky).gameObject, InDownRockyAnim);
            _hints[BillBoardPosition.InUp] = new Hint(transform.Find(InUpRocky).gameObject, InUpRockyAnim);
            _hints[BillBoardPosition.InMiddleRight] = new Hint(transform.Find(InMiddleRightRocky).gameObject, InMiddleRightRockyAnim);
        }

        private Hint GetHintByBillBoardExpresion(BillBoardPosition expresion)
        {
            return _hints[expresion];
        }

        /// <summary>
        /// Holds the widgets of one hint panel. The title is optional, while the body text and the
        /// tutor image are required by the constructor.
        /// </summary>
        private class Hint
        {
            private readonly GameObject _root;
            private readonly Text _title;
            private readonly LabelLocalization _titleLabelLocalization;
            private readonly Text _body;
            private readonly LabelLocalization _bodyLabelLocalization;
            private readonly Animator _animator;
            private readonly string _type;
            private readonly Image _tutor;
            private const string TutorialExpressionImagePath = "HolderRocky01/RockyImg";

            public Hint(GameObject root, string type)
            {
                _root = root;
                _type = type;
                var holder = root.transform;

                _animator = root.GetComponent<Animator>();

                Transform titleTransform = holder.Find("TitleText");

                // A panel without a "TitleText" child leaves _title null, which SetActiveTitle
                // checks for.
                if (titleTransform != null)
                {
                    var holderTitle = titleTransform.gameObject;
                    _title = holderTitle.GetComponent<Text>();
                    _titleLabelLocalization = holderTitle.GetComponent<LabelLocalization>();
                }

                var holderBody = holder.Find("BodyText").gameObject;
                _body = holderBody.GetComponent<Text>();
                _bodyLabelLocalization = holderBody.GetComponent<LabelLocalization>();

                _tutor = holder.Find(TutorialExpressionImagePath).GetComponent<Image>();
            }

            public void SetActiveTitle(bool active)
            {
                if (_title)
                {
                    _title.gameObject.SetActive(active);
                }
            }

            public LabelLocalization GetTitleLabelLocalization()
            {
                return _titleLabelLocalization;
            }

            public LabelLocalization GetBodyLabelLocalization()
            {
                return _bodyLabelLocalization;
            }

            public void SetTutorSprite(Sprite sprite)
            {
                _tutor.sprite = sprite;
            }

            /// <summary>
            /// Plays the intro state both when showing and when hiding the panel.
            /// </summary>
            public void SetActive(bool active)
            {
                _root.SetActive(active);
                _animator.Play(Intro + _type);
            }
        }

        private void HidePreviousHint()
        { 
            if (_previousHint != null)
            {
                _previousHint.SetActive(false);
            }
        }

        private void ShowCurrentHint()
        {
            // Sets _currentHint here, and SetBillboardInfo later copies it into _previousHint.
            _currentHint = GetHintByBillBoardExpresion(_billBoardInfo.BillBoardPosition);
            _currentHint.SetActive(true);
        }

        private void ShowContent()
        {
            // The content key goes in under the "tutorial" parameter for the body's localization
            // template.
            var localizationParameters = new Dictionary<string, object> {{TutorialLocalizationTemplateKey, _billBoardInfo.ContentKey}};
            LocalizationHelper.RefreshTemplateLabel(_currentHint.GetBodyLabelLocalization(), localizationParameters);
        }

        private void ShowTitle()
        {
            // A null or empty title key hides the title object and skips localizing it.
            var hasTitle = !string.IsNullOrEmpty(_billBoardInfo.TitleKey);
            _currentHint.SetActiveTitle(hasTitle);

            if (hasTitle)
            {
                var localizationParameters = new Dictionary<string, object> {{TutorialLocalizationTemplateKey, _billBoardInfo.TitleKey}};
                LocalizationHelper.RefreshTemplateLabel(_currentHint.GetTitleLabelLocalization(), localizationParameters);
            }
        }

        private void ShowTutorExpression()
        {
            _currentHint.SetTutorSprite(tutorExpresions[(int) _billBoardInfo.TutorExpressions]);
        }

        /// <summary>
        /// Does not touch the UI. The change is applied on the next Update, which lets this be
        /// called from outside Unity's frame loop.
        /// </summary>
        public void SetBillboardInfo(BillBoardInfo billBoardInfo)
        {
            _billBoardInfo = billBoardInfo;
            _newContentAvailable = true;
            _previousHint = _currentHint;
        }

        public void Update()
        {
            if (_newContentAvailable)
            {
                _newContentAvailable = false;
                UpdateContent();
            }
        }

        public void ExecuteOutAction()
        {
            if (_billBoardInfo.OutAction != null)
            {
                _billBoardInfo.OutAction.Invoke();
            }
        }

        public int GetOrder()
        {
            return 100;
        }

        public bool OnBackPressed()
        {
            // Returns true only when the billboard is not dismissable.
            return !_billBoardInfo.IsDismissable;
        }
    }
}
