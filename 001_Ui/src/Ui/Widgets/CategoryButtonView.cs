/*
 * A battle category card that pairs a category question with its image, damage figure, difficulty
 * label, knocked-out state and particle effects. Awake stops the knockout particles, hides the
 * whole object and shows the front face, so a caller has to activate it. Its height follows its
 * width through a fixed aspect ratio whenever the rect changes size. ResetCardStatus clears the
 * weakness flag, which otherwise stops the weakness effect from playing a second time.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Ui.Screens.Battle;

namespace Ui.Widgets
{
	public class CategoryButtonView : UIBehaviour
	{
		private const string HardText = "DIFÍCIL";
		[SerializeField] Text _damageText;
		[SerializeField] Text _difficultyText;
		[SerializeField] GameObject _knockedIcon;
		[SerializeField] private ParticleSystem _particleSystemKnockOut;
		[SerializeField] private ParticleSystem _particleSystemWeakness;
		[SerializeField] Image _categoryImage;
		[SerializeField] GameObject _frontContainer;
		[SerializeField] GameObject _backContainer;
		/// <summary>
		/// Width divided by height. A value of zero or less turns off the automatic resizing.
		/// </summary>
		[SerializeField] private float _aspectRatio = 0.65f;

		private long _questionId;
		private Prototype.TouchMeEffect _touchMeEffect;
		private GameplayPresenter.CategoryQuestionId _categoryQuestionId;
		bool _isKnockedOut;
		bool _isWeaknessToCategory;
		RectTransform _rectTransform;
		protected override void Awake()
		{
			base.Awake();
			_particleSystemKnockOut.Stop();
			_touchMeEffect = GetComponent<Prototype.TouchMeEffect>();
			_rectTransform = GetComponent<RectTransform>();
			// The card starts hidden; whoever uses it has to activate the object.
			gameObject.SetActive(false);
			ShowFront();
		}

		protected override void OnRectTransformDimensionsChange()
		{
			base.OnRectTransformDimensionsChange();
			// Size is always proportional to aspect ratio.
			if (_rectTransform != null
			    && _aspectRatio > 0)
			{
				// The null check above skips calls that arrive before Awake has cached the rect.
				// Example: width 130 / 0.65 gives a height of 200.
				_rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, _rectTransform.rect.width / _aspectRatio);
			}
		}

		public void SetCategoryQuestion(GameplayPresenter.CategoryQuestionId categoryQuestionId)
		{
			_categoryQuestionId = categoryQuestionId;
		}

		public GameplayPresenter.CategoryQuestionId GetCategoryQuestionId()
		{
			return _categoryQuestionId;
		}

		public void SetImage(Sprite image)
		{
			_categoryImage.sprite = image;
		}

		/// <summary>
		/// Easy and normal both hide the label; only hard shows it, with a fixed text.
		/// </summary>
		public void ShowEasyDifficulty()
		{
			ShowText(false);
		}

		public void ShowNormalDifficulty()
		{
			ShowText(false);
		}

		public void ShowHardDifficulty()
		{
			ShowText(true);
			_difficultyText.text = HardText;
		}

		void ShowText(bool show)
		{
			_difficultyText.gameObject.SetActive(show);
		}

		public void SetTotalDamage(int damage)
		{
			_damageText.text = damage.ToString();
		}

		/// <summary>
		/// The knocked icon is optional; the category image is tinted grey whatever the icon does.
		/// </summary>
		public void SetKnocked(bool isKnocked)
		{
			if (_knockedIcon != null)
			{
				_knockedIcon.SetActive(isKnocked);
			}
			_categoryImage.color = isKnocked ? Color.gray : Color.white;
		}

		public void ResetCardStatus()
		{
			_isKnockedOut = false;
			_isWeaknessToCategory = false;
		}

		public long GetQuestionId()
		{
			return _categoryQuestionId.Id;
		}

		public void PlayTouchMeEffect()
		{
			_touchMeEffect.PlayTouchMeEffect();
		}

		public void PauseTouchMeEffect()
		{
			_touchMeEffect.StopTouchMeEffect();
		}

		/// <summary>
		/// This has no guard, so each call restarts the knockout particles; the object is activated
		/// first because particles on an inactive object do not play.
		/// </summary>
		public void PlayAnimateKnockout()
		{
			_particleSystemKnockOut.gameObject.SetActive(true);
			_particleSystemKnockOut.Play();
		}

		public void PlayAnimateWeakness()
		{
			// The weakness effect plays once until ResetCardStatus clears the flag.
			if (_isWeaknessToCategory)
			{
				return;
			}

			_particleSystemWeakness.gameObject.SetActive(true);
			_particleSystemWeakness.Play();
			_isWeaknessToCategory = true;
		}

		public void ShowFront()
		{
			_frontContainer.SetActive(true);
			_backContainer.SetActive(false);
		}

		public void ShowBack()
		{
			_frontContainer.SetActive(false);
			_backContainer.SetActive(true);
		}
	}
}
