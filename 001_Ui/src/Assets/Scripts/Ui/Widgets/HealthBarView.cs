/*
 * Shows a unit's health on a Slider that follows a world-space target and fades out after health
 * stops changing. SetValue tweens the slider. When the value changes to anything other than the
 * max, it makes every image opaque and restarts a four-second timer. Update counts that timer
 * down; once it goes negative, it starts a three-second fade to transparency on each image. The
 * _fadingOut flag keeps this from starting again until the bars are shown. The list of images is
 * captured once in Awake.
 */
using DG.Tweening;
using Injection.Components;
using UnityEngine;
using UnityEngine.UI;
using Utils;

namespace Assets.Scripts.Ui.Widgets
{
	public class HealthBarView : MonoBehaviour, IHealthBarView
	{
		Slider _slider;
		Image _fillImage;
		Transform _target;

		private const string FillImagePath = "Fill Area/Fill";
		private Camera _uiCamera;
		private Camera _mainCamera;
		private RectTransform _sliderParentTransform;
		private RectTransform _sliderTransform;
		private IApplicationComponent _applicationComponent;
		private UnityEngine.UI.Image[] _renderers;
		private DG.Tweening.Tweener[] _renderFadeOutTweener;
		/// <summary>
		/// Starts at zero, so the first Update already starts a fade unless ShowBars has run before
		/// it.
		/// </summary>
		private float _fadeTimer;
		/// <summary>
		/// Set when a fade starts, so Update does not restart the tweens every frame; ShowBars
		/// clears it.
		/// </summary>
		private bool _fadingOut;
		/// <summary>
		/// The last value given to SetValue; it starts at zero and SetInitialValue does not change
		/// it.
		/// </summary>
		private int _prevValue;

		private const float SliderTweenTime = 0.2f;
		private const float SliderVisibleTime = 4;
		private const float SliderFadeOutTime = 3f;
		private const bool NoFade = false;
		private const bool Fade = true;

		public void Awake()
		{
			_slider = GetComponent<Slider>();
			_sliderTransform = _slider.GetComponent<RectTransform>();
			_fillImage = transform.Find(FillImagePath).GetComponent<Image>();
			_applicationComponent = ApplicationContext.Get().GetApplicationComponent();
			_uiCamera = _applicationComponent.GetUiCamera();
			_mainCamera = Camera.main;
			SetBarRenderers();
		}

		public void Update()
		{
			_fadeTimer -= Time.deltaTime;
			if (_fadeTimer < 0 && _fadingOut == false)
			{
				_fadingOut = true;
				FadeOutBars();
			}
		}

		private void SetBarRenderers() {
			// GetComponentsInChildren also returns an Image on this object itself. The tween array
			// has one slot per image, and each slot stays empty until the first fade.
			_renderers = GetComponentsInChildren<UnityEngine.UI.Image>();
			_renderFadeOutTweener = new DG.Tweening.Tweener[_renderers.Length];
		}

		private void ShowBars()
		{
			for (int i = 0; i < _renderers.Length; i++)
			{
				// Stops a running fade on this image; otherwise the tween would keep pulling the
				// color back toward transparent after it is made opaque.
				_renderFadeOutTweener[i].Kill();
				_renderers[i].color = _renderers[i].color.Opaque();
			}
			_fadeTimer = SliderVisibleTime;
			_fadingOut = false;
		}

		private void FadeOutBars()
		{
			for (int i = 0; i < _renderers.Length; i++)
			{
				// Keeps each tween handle so that ShowBars can stop it.
				_renderFadeOutTweener[i] = _renderers[i].DOColor(_renderers[i].color.Transparent(), SliderFadeOutTime);
			}
		}

		/// <summary>
		/// Makes the images transparent at once, without a tween, and leaves the timer and fade
		/// flag alone.
		/// </summary>
		public void HideBars() {
			foreach (var barImage in _renderers)
			{
				barImage.color = barImage.color.Transparent();
			}
		}

		public void SetValue(int value)
		{
			// The value moves over 0.2 s, so _slider.value can lag behind what was passed in.
			_slider.DOValue(value, SliderTweenTime);
			// Example with max 100: going from 100 to 80 shows the bars; 80 to 100 (full health)
			// does not; passing 80 twice shows them only the first time.
			if (_prevValue != value && value != _slider.maxValue)
			{
				ShowBars();
			}
			_prevValue = value;
		}

		public void SetInitialValue(int value)
		{
			// Sets the value at once, with no tween, no display of the bars and no change to
			// _prevValue.
			_slider.value = value;
		}

		public void SetMaxValue(int value)
		{
			_slider.maxValue = value;
		}

		public void SetTarget(Transform target)
		{
			_target = target;
		}

		public void UpdatePosition()
		{
			var viewPortreatPosition = _mainCamera.WorldToScreenPoint(_target.position);
			Vector2 sliderScreenPos;

			// Converts the target's screen point into the slider parent's local space with the UI
			// camera, then uses it as the anchored position.
			RectTransformUtility.ScreenPointToLocalPointInRectangle(_slider.transform.parent.GetComponent<RectTransform>(), viewPortreatPosition, _uiCamera, out sliderScreenPos);
			_sliderTransform.anchoredPosition = sliderScreenPos;
		}

		public GameObject GetGameObject()
		{
			return gameObject;
		}

		public void SetColor(bool isLocal)
		{
			var color = isLocal ? Colors.PlayerLocalColor : Colors.PlayerRemoteColor;
			_fillImage.color = color;
		}
	}
}
