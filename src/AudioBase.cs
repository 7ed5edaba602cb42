/*
 * Turns Unity lifecycle, physics, visibility, button, toggle and pointer callbacks into
 * SoundEventType values for the abstract PlaySound, where subclasses pick a SoundClass and send it
 * through the public PlaySound overload to AudioPlayback.PlayClip. Awake caches the components
 * these paths use. Start and OnEnable share two flags to order the start and enable sounds. Update
 * drops a target set by SetTarget once that target is gone, if the tracked sound is marked to
 * release with its target.
 */
using UnityEngine;
using System . Collections . Generic ;
using UnityEngine . UI ;
using UnityEngine . Events ;
using UnityEngine . EventSystems ;
using SLua ;
using Game . Core ;
using Callbacks ;



[CustomLuaClass]
public abstract class AudioBase : MonoBehaviour , IPointerClickHandler , IPointerDownHandler , IPointerEnterHandler
	{
		protected abstract void PlaySound(SoundEventType eventType);

		/// <summary>
		/// A missing Button, Toggle or AudioSource leaves its field null, so that event source
		/// stays silent and a null AudioSource is passed on for playback.
		/// </summary>
		protected virtual void Awake()
		{
			this.go = base.gameObject;
			this.instanceID = base.gameObject.GetInstanceID();
			this._button = base.GetComponent<Button>();
			if (this._button != null)
			{
				this._button.onClick.AddListener(new UnityAction(this.ButtonOnClick));
			}
			this._toggle = base.GetComponent<UnityEngine.UI.Toggle>();
			if (this._toggle != null)
			{
				this._toggle.onValueChanged.AddListener(new UnityAction<bool>(this.ToggleValueChange));
			}
			this._audioSource = base.GetComponent<AudioSource>();
			if (this._audioSource != null)
			{
				// Clearing playOnAwake and the clip leaves the source to play only what the
				// playback path assigns.
				this._audioSource.playOnAwake = false;
				this._audioSource.clip = null;
			}
		}

		/// <summary>
		/// Unity runs OnEnable before the first Start, so an enable sound flagged there plays here,
		/// right after the start sound.
		/// </summary>
		protected virtual void Start()
		{
			this.PlaySound(SoundEventType.OnStart);
			if (this._useEnableEventAtStart)
			{
				this.PlaySound(SoundEventType.OnEnable);
			}
			this._startHasRun = true;
		}

		private void OnEnable()
		{
			// Later enables play at once.
			if (this._startHasRun)
			{
				this.PlaySound(SoundEventType.OnEnable);
			}
			else
			{
				this._useEnableEventAtStart = true;
			}
		}

		private void OnDisable()
		{
			this.PlaySound(SoundEventType.OnDisable);
		}

		private void Update()
		{
			if (this.currentSoundClass == null)
			{
				return;
			}
			if (!this.currentSoundClass.releaseWithTargetDestroy)
			{
				return;
			}
			if (!this.targetEnum.isUsed)
			{
				return;
			}
			// Unity's == null also holds for a destroyed GameObject, so a destroyed target and a
			// deactivated target both end the tracking.
			if (this.targetEnum.target == null || (this.targetEnum.target != null && !this.targetEnum.target.activeSelf))
			{
				this.currentSoundClass.destoryTime = -1f;
				this.targetEnum.isUsed = false;
				this.targetEnum.target = null;
			}
		}

		private void OnBecameVisible()
		{
			this.PlaySound(SoundEventType.OnVisible);
		}

		private void OnBecameInvisible()
		{
			this.PlaySound(SoundEventType.OnInvisible);
		}

		protected virtual void OnDestroy()
		{
			this.PlaySound(SoundEventType.OnDestroy);
		}

		private void OnCollisionEnter(Collision collision)
		{
			this.PlaySound(SoundEventType.OnCollisionEnter);
		}

		private void OnCollisionExit(Collision collision)
		{
			this.PlaySound(SoundEventType.OnCollisionExit);
		}

		private void OnTriggerEnter(Collider other)
		{
			this.PlaySound(SoundEventType.OnTriggerEnter);
		}

		private void OnTriggerExit(Collider other)
		{
			this.PlaySound(SoundEventType.OnTriggerExit);
		}

		private void ButtonOnClick()
		{
			if (this.HasButton)
			{
				this.PlaySound(SoundEventType.OnButtonClick);
			}
		}

		private void ToggleValueChange(bool value)
		{
			if (this.HasToggle)
			{
				this.PlaySound(SoundEventType.OnToggleChange);
			}
		}

		public void OnPointerEnter(PointerEventData eventData)
		{
			this.PlaySound(SoundEventType.OnPointerEnter);
		}

		public void OnPointerDown(PointerEventData eventData)
		{
			this.PlaySound(SoundEventType.OnPointerDown);
		}

		public void OnPointerClick(PointerEventData eventData)
		{
			this.PlaySound(SoundEventType.OnClick);
		}

		private bool HasButton
		{
			get
			{
				return this._button != null;
			}
		}

		private bool HasToggle
		{
			get
			{
				return this._toggle != null;
			}
		}

		/// <summary>
		/// Passes this component's instanceID and cached AudioSource, so AudioPlayback.PlayClip
		/// makes the 2D or 3D choice.
		/// </summary>
		public void PlaySound(SoundClass _soundClass, ReleaseCallback ReleaseSoundClassEvent, ClipLengthCallback LengthCallBack)
		{
			if (_soundClass == null)
			{
				return;
			}
			AudioPlayback.PlayClip(_soundClass, ReleaseSoundClassEvent, LengthCallBack, this.instanceID, this._audioSource);
		}

		public void SetTarget(GameObject _target)
		{
			this.targetEnum.isUsed = true;
			this.targetEnum.target = _target;
		}

		protected void GetAudioClipLength(SoundClass soundClass, float length)
		{
		}

		/// <summary>
		/// Used as the release callback: only auto-release sounds that are neither 2D nor
		/// background despawn this object.
		/// </summary>
		protected virtual void ReleaseAudioSource(SoundClass soundClass)
		{
			if (soundClass == null || !soundClass.autoRelease)
			{
				return;
			}
			if (soundClass.is2D || soundClass.isBG)
			{
				return;
			}
			this.Release();
		}

		protected void Release()
		{
			// go converts to false once it is destroyed, so a destroyed object is not despawned.
			if (this.go)
			{
				EffectManager.GetSmokeEffects().Despawn(this.go, false);
			}
		}

		/// <summary>
		/// Subclasses override this to map an event type to a SoundClass.
		/// </summary>
		public virtual SoundClass IsSelectEventType(SoundEventType _eventType)
		{
			return null;
		}

		protected int instanceID;

		protected AudioSource _audioSource;

		protected Button _button;

		protected UnityEngine.UI.Toggle _toggle;

		protected GameObject go;

		protected bool _startHasRun;

		protected bool _useEnableEventAtStart;

		private TargetInfo targetEnum = default(TargetInfo);

		public List<string> audioClipList = new List<string>();

		private SoundClass currentSoundClass;
	}
