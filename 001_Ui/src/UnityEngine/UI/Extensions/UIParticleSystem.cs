/*
 * Draws a ParticleSystem inside a UI canvas. It turns off the particle renderer, steps the
 * simulation itself with unscaled time, and rebuilds the canvas mesh with one quad per live
 * particle. Initialize caches the system, material, texture and texture-sheet settings. It runs
 * again whenever the material, its texture or its shader changes, detected by comparing against
 * the cached copies. Update or LateUpdate, chosen by FixedTime, steps the simulation and marks the
 * graphic dirty so OnPopulateMesh runs. Outside play mode, only LateUpdate's repaint runs.
 */
using UnityEngine.Serialization;

namespace UnityEngine.UI.Extensions
{
	[ExecuteInEditMode]
	[RequireComponent (typeof(CanvasRenderer))]
	[RequireComponent (typeof(ParticleSystem))]
	[AddComponentMenu ("UI/Effects/Extensions/UI Particle System")]
	public class UIParticleSystem : MaskableGraphic
	{
		/// <summary>
		/// When true, LateUpdate steps the simulation and Update returns at once. When false,
		/// Update does the stepping.
		/// </summary>
		[Tooltip ("Having this enabled run the system in LateUpdate rather than in Update making it faster but less precise (more clunky)")]
		public bool FixedTime = true;

		/// <summary>
		/// Reused for every particle to build its quad.
		/// </summary>
		private readonly UIVertex[] _quad = new UIVertex[4];

		/// <summary>
		/// UV rectangle stored as (x min, y min, x max, y max). It is reset to the full texture
		/// when no texture-sheet animation applies.
		/// </summary>
		private Vector4 _imageUv = Vector4.zero;

		private const string HiddenShaderName = "UI/Particles/Additive";

		private Transform _transform;
		private ParticleSystem _pSystem;
		private ParticleSystem.Particle[] _particles;
		private ParticleSystem.TextureSheetAnimationModule _textureSheetAnimation;
		private int _textureSheetAnimationFrames;
		private Vector2 _textureSheetAnimationFrameSize;
		private ParticleSystemRenderer _pRenderer;
		private Material _currentMaterial;
		private Texture _currentTexture;
		private ParticleSystem.MainModule _mainModule;

		public override Texture mainTexture
		{
			get { return _currentTexture; }
		}

		/// <summary>
		/// Returns false only when no ParticleSystem is found. Setting _pSystem to null beforehand
		/// forces the full setup block to run again.
		/// </summary>
		private bool Initialize ()
		{
			if (_transform == null) {
				_transform = transform;
			}

			if (_pSystem == null) {
				_pSystem = GetComponent<ParticleSystem> ();
				if (_pSystem == null) {
					return false;
				}
				_mainModule = _pSystem.main;

				// Caps maxParticles at 14000, which also bounds the size of the _particles buffer
				// allocated from it below.
				if (_pSystem.main.maxParticles > 14000) {
					_mainModule.maxParticles = 14000;
				}

				_pRenderer = _pSystem.GetComponent<ParticleSystemRenderer> ();
				if (_pRenderer != null) {
					// The built-in renderer is disabled, so the particles appear only through this
					// UI mesh.
					_pRenderer.enabled = false;
				}

                // A fallback material is built only when no material is assigned.
                Shader defaultShader = Shader.Find(HiddenShaderName);
				if(material == null)
				{
					// When no material is assigned, a new one is built from the additive UI
					// particle shader.
					material = new Material(defaultShader);
				}

				_currentMaterial = material;
				if (_currentMaterial && _currentMaterial.HasProperty ("_MainTex")) {
					// A material without a texture falls back to a plain white texture. Update and
					// LateUpdate compare against the same fallback.
					_currentTexture = _currentMaterial.mainTexture ?? Texture2D.whiteTexture;
				}
				material = _currentMaterial;

				// Hierarchy scaling makes the particles follow the scale of the whole transform
				// hierarchy.
				_mainModule.scalingMode = ParticleSystemScalingMode.Hierarchy;
				// Cleared so the buffer below is reallocated at the current maxParticles.
				_particles = null;
			}

			if (_particles == null) {
				_particles = new ParticleSystem.Particle[_pSystem.main.maxParticles];
			}

			_imageUv = new Vector4 (0, 0, 1, 1);
			_textureSheetAnimation = _pSystem.textureSheetAnimation;
			_textureSheetAnimationFrames = 0;
			_textureSheetAnimationFrameSize = Vector2.zero;
			if (_textureSheetAnimation.enabled) {
				// For example, a 4x2 sheet gives 8 frames, each 0.25 by 0.5 in UV space.
				_textureSheetAnimationFrames = _textureSheetAnimation.numTilesX * _textureSheetAnimation.numTilesY;
				_textureSheetAnimationFrameSize = new Vector2 (1f / _textureSheetAnimation.numTilesX, 1f / _textureSheetAnimation.numTilesY);
			}

			return true;
		}

		protected override void Awake ()
		{
			base.Awake ();
			if (!Initialize ()) {
				enabled = false;
			}
		}

		protected override void OnPopulateMesh(VertexHelper vh)
		{
			vh.Clear();
			// An inactive object still clears the mesh, so nothing is drawn.
			if (!gameObject.activeInHierarchy)
			{
				return;
			}

			Vector2 prevX = Vector2.zero;
			Vector2 pos0 = Vector2.zero;
			Vector2 pos1 = Vector2.zero;
			int particlesCount = _pSystem.GetParticles (_particles);
			for (int i = 0; i < particlesCount; ++i)
			{
				ParticleSystem.Particle particle = _particles [i];
				// World-space particles are moved into this object's local space. Local-space
				// particles are used as they are.
				Vector2 position = (_mainModule.simulationSpace == ParticleSystemSimulationSpace.Local ? particle.position : _transform.InverseTransformPoint (particle.position));
				// The particle's rotation in degrees is negated and converted to radians. The
				// second angle is a quarter turn further on and gives the quad's up axis.
				float particleRotationInRadians = -particle.rotation * Mathf.Deg2Rad;
				float rotationOrtoginal = particleRotationInRadians + Mathf.PI / 2;
				Color32 color = particle.GetCurrentColor (_pSystem);
				// Half the particle size, so the quad spans the full size across.
				float size = particle.GetCurrentSize (_pSystem) * 0.5f;
				if(_mainModule.scalingMode == ParticleSystemScalingMode.Shape)
				{
					// In Shape scaling mode, positions are divided by the canvas scale factor.
					position /= canvas.scaleFactor;
				}

				Vector4 imageUV = _imageUv;
				if (_textureSheetAnimation.enabled)
				{
					// delta is the fraction of lifetime that has passed, multiplied by cycleCount
					// and wrapped into [0,1). For example, half the lifetime with 2 cycles gives
					// 1.0, which wraps to 0.
					float delta = 1.0f - particle.remainingLifetime / particle.startLifetime;
					delta *= _textureSheetAnimation.cycleCount;	//Loop
					delta = Mathf.Repeat (delta, 1.0f);
					int frame = 0;
					switch (_textureSheetAnimation.animation)
					{
					case ParticleSystemAnimationType.WholeSheet:
						frame = Mathf.FloorToInt (delta * _textureSheetAnimationFrames);
						break;
					case ParticleSystemAnimationType.SingleRow:
						frame = Mathf.FloorToInt (delta * _textureSheetAnimation.numTilesX);
						var row = _textureSheetAnimation.rowIndex;
						// SingleRow stays within one row and offsets the frame by the index of
						// that row's first frame.
						frame += row * _textureSheetAnimation.numTilesX;
						break;
					}
					// Keeps the frame inside the sheet, since the row offset can push it past the
					// last frame.
					frame %= _textureSheetAnimationFrames;
					imageUV.x = (frame % _textureSheetAnimation.numTilesX) * _textureSheetAnimationFrameSize.x;
					// Rows are counted from the top of the sheet, but UV y grows upward, so the
					// row is flipped. In a 4x2 sheet, frame 5 is column 1 of row 1 and gets x =
					// 0.25, y = 0.
					imageUV.y = (_textureSheetAnimation.numTilesY - 1 - Mathf.FloorToInt ((float)frame / _textureSheetAnimation.numTilesX)) * _textureSheetAnimationFrameSize.y;
					imageUV.z = imageUV.x + _textureSheetAnimationFrameSize.x;
					imageUV.w = imageUV.y + _textureSheetAnimationFrameSize.y;
				}

				prevX.x = imageUV.x;
				prevX.y = imageUV.y;
				_quad [0] = UIVertex.simpleVert;
				_quad [0].color = color;
				_quad [0].uv0 = prevX;
				prevX.x = imageUV.x;
				prevX.y = imageUV.w;
				_quad [1] = UIVertex.simpleVert;
				_quad [1].color = color;
				_quad [1].uv0 = prevX;
				prevX.x = imageUV.z;
				prevX.y = imageUV.w;
				_quad [2] = UIVertex.simpleVert;
				_quad [2].color = color;
				_quad [2].uv0 = prevX;
				prevX.x = imageUV.z;
				prevX.y = imageUV.y;
				_quad [3] = UIVertex.simpleVert;
				_quad [3].color = color;
				_quad [3].uv0 = prevX;

				// An unrotated particle takes the axis-aligned path, which skips the sin and cos
				// calls.
				if (particleRotationInRadians == 0)
				{
					pos0.x = position.x - size;
					pos0.y = position.y - size;
					pos1.x = position.x + size;
					pos1.y = position.y + size;
					prevX.x = pos0.x; prevX.y = pos0.y;
					_quad[0].position = prevX;
					prevX.x = pos0.x; prevX.y = pos1.y;
					_quad[1].position = prevX;
					prevX.x = pos1.x; prevX.y = pos1.y;
					_quad[2].position = prevX;
					prevX.x = pos1.x; prevX.y = pos0.y;
					_quad[3].position = prevX;
				}
				else
				{
					// right and up are the rotated half-extent axes. The corners are built in the
					// same order as the UVs above.
					Vector2 right = new Vector2 (Mathf.Cos (particleRotationInRadians), Mathf.Sin (particleRotationInRadians)) * size;
					Vector2 up = new Vector2 (Mathf.Cos (rotationOrtoginal), Mathf.Sin (rotationOrtoginal)) * size;

					_quad[0].position = position - right - up;
					_quad[1].position = position - right + up;
					_quad[2].position = position + right + up;
					_quad[3].position = position + right - up;
				}

				vh.AddUIVertexQuad(_quad);
			}
		}

		private void Update()
		{
			if (FixedTime || !Application.isPlaying)
			{
				return;
			}
			// Simulate advances by unscaled time without restarting, so the effect keeps moving
			// when Time.timeScale is 0.
			_pSystem.Simulate (Time.unscaledDeltaTime, false, false, true);
			SetAllDirty ();
			// A changed texture or shader on the material makes Initialize run its full setup
			// again.
			if ((_currentMaterial != null && _currentTexture != (_currentMaterial.mainTexture ?? Texture2D.whiteTexture)) ||
			    (material != null && _currentMaterial != null && material.shader != _currentMaterial.shader))
			{
				_pSystem = null;
				Initialize ();
			}
		}

		void LateUpdate()
		{
			// In the editor outside play mode, the mesh is only redrawn, not simulated.
			if (!Application.isPlaying)
			{
				SetAllDirty ();
			}
			else if (FixedTime)
			{
				_pSystem.Simulate (Time.unscaledDeltaTime, false, false, true);
				SetAllDirty ();
				if ((_currentMaterial != null && _currentTexture != (_currentMaterial.mainTexture ?? Texture2D.whiteTexture)) ||
				    (material != null && _currentMaterial != null && material.shader != _currentMaterial.shader))
				{
					_pSystem = null;
					Initialize ();
				}
			}

			// Also reinitializes whenever the assigned material differs from the cached one.
			if (material == _currentMaterial)
			{
				return;
			}
			_pSystem = null;
			Initialize ();
		}
	}
}
