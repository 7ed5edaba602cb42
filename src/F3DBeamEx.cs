/*
 * Drives a LineRenderer beam effect. It cycles BeamFrames textures every FrameStep seconds,
 * scrolls the main texture offset, and can jitter the inner line points every OscillateTime
 * seconds. Awake caches the renderer and normalises settings. OnSpawned runs from Start and from
 * each later OnEnable; it resets frame state, copies the parent's layer, and runs the first frame
 * and oscillation steps. Update then advances the timers every frame. Raycast sets the beam length
 * and the impact and muzzle positions, but both callers skip it while UpdateLengthByAgentTarget
 * returns true, which it does as written.
 */
using UnityEngine;

// /////////////////////////////////////////////////////
// 功能：光束特效
//		   - 支持多帧动画作为光线上的光点
//		   - 支持光线贴图UV动画及光线抖动
// /////////////////////////////////////////////////////
[RequireComponent(typeof(LineRenderer))]
public class F3DBeamEx : MonoBehaviour
{
    public bool OneShot;
    public Texture[] BeamFrames;

    public bool RandomFirstFrame;
    public bool KeepLastFrameIfNotLoop;
    public bool Oscillate;
    public int OscillatePoints;

    public Transform rayImpact;
    public Transform rayMuzzle;

    /// <summary>
    /// Own targets only the beam's layer, Swapped targets the opposite layer of the player/monster
    /// pair, and Both targets the player and monster layers together.
    /// </summary>
    public enum RaycastMode
    {
        Own,
        Swapped,
        Both,
    }

    public RaycastMode RaycastRelationship = RaycastMode.Both;

    /// <summary>
    /// OnEnable also fires before Start on first activation, so this flag keeps that call from
    /// spawning early; Start does the first spawn itself.
    /// </summary>
    bool _startHasRun;
    LineRenderer _lineRenderer;
    RaycastHit _hitPoint = new RaycastHit();
    bool _animateFrame;
    int _startFrame;
    int _frameNo;
    /// <summary>
    /// Written only by Raycast, so it stays zero unless a raycast runs; OnOscillateStep lays out
    /// its points from it.
    /// </summary>
    float _beamLength;
    /// <summary>
    /// Random 0 to 5 added to the UV scroll, so beams spawned together do not scroll in step.
    /// </summary>
    float _initialBeamOffset;
    Texture _defaultTexture;
    float _framesStepTimer;
    float _oscillateStepTimer;

    public float FrameStep = 0.5f;
    public bool FrameLoop = true;
    public float beamScale = 0.5f;
    public float MaxBeamLength = 50.0f;
    public bool AnimateUV = true;
    public float UVTime = -6.0f;
    public float OscillateAmplitude = 0.3f;
    public float OscillateTime = 0.05f;

    // 玩家的layer
    int _playerLayer = -1;
    /// <summary>
    /// These layers are never reassigned in this class. C# masks shift counts to five bits, so 1
    /// &lt;&lt; -1 in Raycast selects bit 31.
    /// </summary>
    int _monsterLayer = -1;

    static readonly string MAIN_TEX_NAME = Localization.StringTable.GetText133();

    void Awake()
    {
        // Awake needs BeamFrames assigned, since its Length is read directly; an empty array turns
        // frame animation off.
        _lineRenderer = GetComponent<LineRenderer>();
        _startFrame = 0;
        _frameNo = 0;

        _animateFrame = BeamFrames.Length > 0;
        if (_animateFrame)
        {
            _startFrame = RandomFirstFrame ? Random.Range(0, BeamFrames.Length) : 0;
            // A negative step becomes a tiny positive one, so the frame advances on every Update;
            // zero does the same.
            FrameStep = (FrameStep < 0.0f) ? 0.00001f : FrameStep;

            _framesStepTimer = 0f;
            if (!FrameLoop && !KeepLastFrameIfNotLoop)
            {
                // The original texture is saved only for a non-looping sequence that should not
                // hold its last frame, so OnFrameStep can restore it at the end.
                _defaultTexture = _lineRenderer.material.mainTexture;
            }
        }

        // Oscillation is switched off for the component's lifetime unless OscillatePoints is
        // positive.
        Oscillate = Oscillate && OscillatePoints > 0;
        if (Oscillate)
        {
            OscillateTime = OscillateTime < 0.0f ? 0.00001f : OscillateTime;
            _oscillateStepTimer = 0f;
        }

        _initialBeamOffset = Random.Range(0.0f, 5.0f);
    }

    void Start()
    {
        _startHasRun = true;
        OnSpawned();
    }

    void OnDestroy()
    {
        OnDespawned();
    }

    void OnEnable()
    {
        if (_startHasRun)
        {
            OnSpawned();
        }
    }

    void OnDisable()
    {
        OnDespawned();
    }

    void OnSpawned()
    {
        Transform parentTransform = transform.parent;
        if (null != parentTransform)
        {
            // Raycast builds its Own and Swapped masks from gameObject.layer, so the parent's
            // layer decides what the beam can hit.
            gameObject.layer = parentTransform.gameObject.layer;
        }

        float tempTime = Time.timeSinceLevelLoad;

        // The random first frame is rolled again on every spawn, not just in Awake.
        _startFrame = _animateFrame && RandomFirstFrame ? Random.Range(0, BeamFrames.Length) : 0;
        _frameNo = 0;
        if (_animateFrame)
        {
            // The first frame is shown at once, and the timer starts at spawn time so the next
            // frame follows FrameStep seconds later.
            OnFrameStep();
            _framesStepTimer = tempTime;
        }

        // 如果光束点作用目标取自于目标的transform信息，则不需要进行射线判定
        if (UpdateLengthByAgentTarget())
        {
        }
        else if (OneShot) Raycast();

        if (Oscillate)
        {
            OnOscillateStep();
            _oscillateStepTimer = tempTime;
        }
    }

    void OnDespawned()
    {
        // Only the frame counter resets, and OnSpawned does not set _animateFrame again, so a
        // finished non-looping sequence does not replay on a later spawn.
        _frameNo = 0;
    }

    void Raycast()
    {
        _hitPoint = new RaycastHit();
        Ray ray = new Ray(transform.position, transform.forward);

        // Sets the texture tiling along the beam. With MaxBeamLength 50 and beamScale 0.5 it is 50
        // × 0.05 = 2.5 repeats; a hit recomputes it from the hit distance.
        float beamScaleTemp = MaxBeamLength * (beamScale / 10);

        int myLayer = gameObject.layer;
        int nLayerMask = -1;
        if (RaycastRelationship == RaycastMode.Own)
        {
            nLayerMask = 1 << myLayer;
        }
        else if (RaycastRelationship == RaycastMode.Swapped)
        {
            if (myLayer == _playerLayer)
            {
                myLayer = _monsterLayer;
            }
            else if (myLayer == _monsterLayer)
            {
                myLayer = _playerLayer;
            }
            nLayerMask = 1 << myLayer;
        }
        else
        {
            nLayerMask = 1 << _playerLayer | 1 << _monsterLayer;
        }

        // The ray only reaches MaxBeamLength, and only layers in the mask count as hits.
        if (Physics.Raycast(ray, out _hitPoint, MaxBeamLength, nLayerMask))
        {
            _beamLength = Vector3.Distance(transform.position, _hitPoint.point);
            if (!Oscillate)
            {
                // Written only when not oscillating, because OnOscillateStep rewrites every vertex
                // itself.
                _lineRenderer.SetPosition(1, new Vector3(0, 0, _beamLength));
            }

            beamScaleTemp = _beamLength * (beamScale / 10);

            if ((bool)rayImpact)
            {
                // The impact marker sits 0.5 units back along the beam from the hit point.
                rayImpact.position = _hitPoint.point - transform.forward * 0.5f;
            }
        }
        else
        {
            _beamLength = MaxBeamLength;
            if (!Oscillate)
            {
                _lineRenderer.SetPosition(1, new Vector3(0, 0, _beamLength));
            }

            if ((bool)rayImpact)
            {
                rayImpact.position = transform.position + transform.forward * _beamLength;
            }
        }

        if ((bool)rayMuzzle)
        {
            rayMuzzle.position = transform.position + transform.forward * 0.1f;
        }


        if (AnimateUV)
        {
            _lineRenderer.material.SetTextureScale(MAIN_TEX_NAME, new Vector2(beamScaleTemp, 1f));
        }
    }

    bool UpdateLengthByAgentTarget()
    {
        return true;
    }

    float GetRandomNoise()
    {
        return Random.Range(-OscillateAmplitude, OscillateAmplitude);
    }

    void OnFrameStep()
    {
        // If not looping and reached the last frame of the animation, stop animating frames...
        if (!FrameLoop && _frameNo >= BeamFrames.Length)
        {
            // Reached once _frameNo equals the frame count, so a non-looping run shows each frame
            // once before stopping.
            _animateFrame = false;
            if (!FrameLoop && !KeepLastFrameIfNotLoop && null != _defaultTexture)
            {
                _lineRenderer.material.mainTexture = _defaultTexture;
            }
        }
        else
        {
            // With 4 frames and _startFrame 2, counters 0, 1, 2 and 3 show frames 2, 3, 0 and 1.
            _lineRenderer.material.mainTexture = BeamFrames[(_frameNo + _startFrame) % BeamFrames.Length];
            _frameNo++;
        }
    }

    void OnOscillateStep()
    {
        // With _beamLength 20 and OscillatePoints 5, this gives 20 / 10 × 5 = 10 points. Below 2
        // points the beam is drawn as a straight two-point line.
        int points = (int)((_beamLength / 10.0f) * OscillatePoints);
        if (points < 2)
        {
            _lineRenderer.SetVertexCount(2);
            _lineRenderer.SetPosition(0, Vector3.zero);
            _lineRenderer.SetPosition(1, new Vector3(0, 0, _beamLength));
        }
        else
        {
            _lineRenderer.SetVertexCount(points);
            _lineRenderer.SetPosition(0, Vector3.zero);

            // Inner points are spread evenly along z, each with random x and y within
            // ±OscillateAmplitude; the end points stay fixed on the axis.
            for (int i = 1; i < points - 1; i++)
            {
                _lineRenderer.SetPosition(i,
                    new Vector3(
                        GetRandomNoise(),
                        GetRandomNoise(),
                        _beamLength / (points - 1) * i)
                    );
            }

            _lineRenderer.SetPosition(points - 1, new Vector3(0, 0, _beamLength));
        }
    }

    void Update()
    {
        // The step timers use time since level load, while the UV scroll below uses Time.time.
        float a = Time.timeSinceLevelLoad;

        if (_animateFrame && a >= (_framesStepTimer + FrameStep))
        {
            OnFrameStep();
            _framesStepTimer = a;
        }

        if (AnimateUV)
        {
            _lineRenderer.material.SetTextureOffset(MAIN_TEX_NAME, new Vector2(Time.time * UVTime + _initialBeamOffset, 0f));
        }

        // 如果光束点作用目标取自于目标的transform信息，则不需要进行射线判定
        if (UpdateLengthByAgentTarget())
        {
        }
        else if (!OneShot) Raycast();

        if (Oscillate && a >= (_oscillateStepTimer + OscillateTime))
        {
            OnOscillateStep();
            _oscillateStepTimer = a;
        }
    }
}
