/*
 * Draws a dome's health as a fill bar whose width shrinks in proportion to value over max, with a
 * number label, and keeps the widget pinned over a world-space target. Awake caches the child
 * parts, the bar's full width and the tagged UI camera. SetMaxValue has to run before SetValue or
 * SetInitialValue, because the bar width is divided by the stored max. UpdatePosition projects the
 * target through the main camera into the parent's local space.
 */
using Garvotor.UI;
using UnityEngine;
using UnityEngine.UI;
using Utils;

namespace Assets.Scripts.Ui.Widgets
{
	public class DomeHealthBarView : MonoBehaviour, IHealthBarView
	{
		RectTransform _barTransform;

		Transform _target;

		float _maxValue;
		Text _healthText;
		UIStroke _healthStroke;
		private Image _fillImage;
		private RectTransform _thisTransform;
		private float _initialWidth;
		private Camera _uiCamera;
		
		public void Awake()
		{
			_thisTransform = GetComponent<RectTransform>();
			_barTransform = _thisTransform.Find("DomeLifeBarFill").GetComponent<RectTransform>();
			var healthTextTransform = transform.Find("DomoLifeText");
			_healthText = healthTextTransform.GetComponent<Text>();
			_healthStroke = healthTextTransform.GetComponent<UIStroke>();
			_fillImage = _barTransform.GetComponent<Image>();
			// The fill's width at wake time counts as full health, and later widths are scaled
			// from it.
			_initialWidth = _barTransform.rect.width;
			// The tagged camera is the one the canvas renders with, so the screen point can be
			// converted into canvas-local space.
			_uiCamera = GameObject.FindGameObjectWithTag("UICamera").GetComponent<Camera>();
		}

		public void SetValue(int value)
		{
			SetBarValue(_barTransform, value, _maxValue);
			_healthText.text = value.ToString();
		}

		/// <summary>
		/// Unlike SetValue, this leaves the label text as it was.
		/// </summary>
		public void SetInitialValue(int value)
		{
			SetBarValue(_barTransform, value, _maxValue);
		}

		public void SetMaxValue(int value)
		{
			_maxValue = value;
		}

		public void SetTarget(Transform target)
		{
			_target = target;
		}

		public void UpdatePosition()
		{
			// SetTarget must have been called first. The world position goes through the main
			// camera, while the conversion below uses the UI camera.
			Vector3 viewPortreatPosition = Camera.main.WorldToScreenPoint(_target.position);
			Vector2 _objectScreenPos;

			// Turns the screen point into a point local to the parent rect, so it can be used
			// directly as this widget's anchored position.
			RectTransformUtility.ScreenPointToLocalPointInRectangle(_thisTransform.parent.GetComponent<RectTransform>(), viewPortreatPosition, _uiCamera, out _objectScreenPos);
			_thisTransform.anchoredPosition = _objectScreenPos;
		}

		public GameObject GetGameObject()
		{
			return gameObject;
		}

		private void SetBarValue(RectTransform rectTransform, float value, float max)
		{
			// Example: initial width 200, value 30 and max 120 give 30 * 200 / 120 = 50; the
			// height is kept as it is.
			var width = value * _initialWidth / max;
			rectTransform.sizeDelta = new Vector2(width, rectTransform.rect.height);
		}

		public void SetColor(bool isLocal)
		{
			var color = isLocal ? Colors.PlayerLocalColor : Colors.PlayerRemoteColor;
            _healthStroke.EffectColor = color;
            _fillImage.color = color;
		}

		public void HideBars()
		{
		}
	}
}
