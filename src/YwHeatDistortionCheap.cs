/*
 * Renders a full-screen heat distortion by sending the main camera's output into a render texture
 * and drawing that texture through a distortion material on a grid mesh. The mesh is seen only by
 * a private orthographic camera. Initialize, run from Start or by a caller, moves this object to
 * its own layer, hides that layer from the main camera, and prepares the local camera, material,
 * optional persistent texture, mesh and shader property ids. StartHeatDistortion either begins the
 * effect or, while it runs, writes a new source into one of five per-position shader slots. Update
 * counts those slots and the overall time down and calls StopHeatDistortion to restore the
 * cameras.
 */
using UnityEngine;
using Game.Core;
using Localization;

/// <summary>
/// HeatDistortion effect
/// test application version
/// after scene camera render, we capture a screenshot, then set the screen shot to material's maintex, 
/// so we can see a heat distortion effect with heat distortion material and a quad mesh with a light distortion shader
/// </summary>
public class YwHeatDistortionCheap : MonoBehaviour
{
	static public readonly string USED_NAME = StringTable.GetText140();
	static public readonly string LAYER_NAME = StringTable.GetText141();
	static public readonly string SHADER_PATH_NAME = StringTable.GetText142();
	
	/// <summary>
	/// When set, the longer screen side is capped at 512 pixels while keeping the aspect ratio.
	/// </summary>
	public bool m_limitRenderTextureSize = false;
	/// <summary>
	/// Grid vertex counts per row and column, clamped to at least 2 in Initialize.
	/// </summary>
	public int m_meshVertexPerWidth = 21;
	public int m_meshVertexPerHeight = 11;
	public bool m_useAspectRatioCorrect = false;
	/// <summary>
	/// True takes a pooled texture on each start and releases it on stop; false creates one texture
	/// in Initialize and keeps it until OnDestroy.
	/// </summary>
	public bool m_useTemporaryRenderTexture = true;
	/// <summary>
	/// Added to the main camera depth so the local camera draws afterwards; zero or negative falls
	/// back to +1.
	/// </summary>
	public int m_cameraDepthAdditive = 1;
	
	protected Camera m_cMainCamera = null;
	protected Camera m_cLocalCamera = null;
	protected MeshFilter m_cMeshFilter = null;
	protected MeshRenderer m_cMeshRenderer;
	protected RenderTexture m_cRenderTexture = null;
	
	protected static RenderTextureFormat m_cRtFormat = RenderTextureFormat.ARGB32;
	protected static RenderTextureReadWrite m_cRtReadWrite = RenderTextureReadWrite.Default;
	
	protected Material m_cMaterial = null;
	protected int m_nRtWidth = 0;
	protected int m_nRtHeight = 0;
	/// <summary>
	/// The LAYER_NAME bits the main camera had before Initialize removed them, OR-ed back in
	/// OnDestroy.
	/// </summary>
	private int m_nRemovedMainCameraLayerMask = 0;
	
	protected static int m_nRtDepthBuffer = 24;
	protected static int m_nAntiAliasing = 1;
	protected static float m_fMeshVertexZ = 1.0f;
	
	protected float m_fEffectExistTime = 0.0f;
	/// <summary>
	/// Number of concurrent distortion sources the shader slots can hold.
	/// </summary>
	protected static readonly int POSITION_COUNT = 5;
	/// <summary>
	/// Remaining seconds per slot; zero or less marks the slot free.
	/// </summary>
	protected float[] m_aEffectExistTimeForPosition = new float[POSITION_COUNT];
	/// <summary>
	/// Property ids indexed [slot, HeatDistortionProperty], built from the enum name plus the slot
	/// number, e.g. "Amplitude2"; the nine columns cover every value before Reserved.
	/// </summary>
	protected int[,] m_aShaderPropertyName = new int[POSITION_COUNT, 9];
	protected int m_nShaderPropertyNameMainTex = 0;
	protected bool m_bInitialize = false;
	protected bool m_bStart = false;
	
	/// <summary>
	/// Order and spelling matter: each value is a column index, and its name is used verbatim as a
	/// shader property prefix.
	/// </summary>
	protected enum HeatDistortionProperty
	{
		Position = 0,
		Time,
		Amplitude,
		AmplitudeDumpSpeed,
		Frequency,
		Speed,
		ColorTint,
		ColorTintIntensity,
		ColorTintDumpScale,
		Reserved,
	}

	private void Awake()
	{
	}

	private void Start()
	{
		if(!IsInitialized())
		{
			Initialize();
		}
	}

	private void OnDestroy()
	{
		// Stopping first detaches the texture from the main camera before the culling bits are
		// restored and the texture is released.
		if(m_bStart)
			StopHeatDistortion();
		if(null != m_cMainCamera)
			m_cMainCamera.cullingMask |= m_nRemovedMainCameraLayerMask;
		if(m_useTemporaryRenderTexture)
		{
			RenderTexture.ReleaseTemporary(m_cRenderTexture);
			m_cRenderTexture = null;
		}
		else if(null != m_cRenderTexture)
		{
			m_cRenderTexture.Release();
			m_cRenderTexture = null;
		}
	}

	private void Update()
	{
		if(!IsInitialized())
			return;
		if(!m_bStart)
			return;
		
		float dt = Time.deltaTime;
		// The overall time counts down every frame, but a slot counts down only while it is
		// positive, so an expired slot is zeroed only once.
		m_fEffectExistTime -= dt;
		for(int i = 0; i < POSITION_COUNT; i++)
		{
			if(m_aEffectExistTimeForPosition[i] > 0.0f)
			{
				m_aEffectExistTimeForPosition[i] -= dt;
				if(m_aEffectExistTimeForPosition[i] <= 0.0f)
				{
					// An expired slot gets Time 0, the same value written to idle slots on start
					// and reset.
					m_cMaterial.SetFloat(m_aShaderPropertyName[i, (int)HeatDistortionProperty.Time], 0.0f);
				}
			}
		}
		
		// The overall time is the maximum of the slot times, so reaching zero means every slot has
		// ended.
		if(m_fEffectExistTime <= 0.0f)
		{
			StopHeatDistortion();
		}
	}
	
	/// <summary>
	/// initialize this script,create new local camera,setup the camera matrix,
	/// create a render texture to store the screen,create quard triangles data for heat distortion mesh
	/// </summary>
	public void Initialize()
	{
		// Every early return below leaves m_bInitialize false, so IsInitialized stays false and
		// both Update and StartHeatDistortion do nothing.
		if (m_bInitialize)
			return;
		
		int nOwnLayerIdx = LayerMask.NameToLayer(LAYER_NAME);
		if(nOwnLayerIdx != gameObject.layer)
			gameObject.layer = nOwnLayerIdx;
		
		m_cMainCamera = Camera.main;
		if (null == m_cMainCamera)
		{
			Debug.LogError(StringTable.GetText143());
			return;
		}
		
		//remove the layer settings for source camera
		int layerMask = m_cMainCamera.cullingMask;
		// Saves which LAYER_NAME bits were set and clears them, so the main camera no longer
		// renders the distortion quad and the quad is kept out of its own capture.
		m_nRemovedMainCameraLayerMask = layerMask & LayerMask.GetMask(LAYER_NAME);
		layerMask &= ~LayerMask.GetMask(LAYER_NAME);
		m_cMainCamera.cullingMask = layerMask;

		m_cLocalCamera = gameObject.GetComponent<Camera>();
		if (null == m_cLocalCamera)
		{
			m_cLocalCamera = gameObject.AddComponent<Camera>();

			// Only a newly added camera is made orthographic; an existing perspective camera makes
			// Initialize fail just below.
			m_cLocalCamera.orthographic = true;
		}
		// E.g. main depth 0 with additive 1 gives 1; an additive of 0 or less also gives 1.
		m_cLocalCamera.depth = m_cameraDepthAdditive > 0 ? m_cMainCamera.depth + m_cameraDepthAdditive : m_cMainCamera.depth + 1.0f;
		m_cLocalCamera.clearFlags = CameraClearFlags.Depth;
		m_cLocalCamera.cullingMask = LayerMask.GetMask(LAYER_NAME);
		// Kept off until StartHeatDistortion, so the quad is drawn only while the effect runs.
		m_cLocalCamera.enabled = false;

		if (!m_cLocalCamera.orthographic)
		{
			Debug.LogError(StringTable.GetText144());
			return;
		}
		
		Shader cHeatDistortionShader = ShaderRegistry.Instance().FindShader(SHADER_PATH_NAME, true);
		if(null == cHeatDistortionShader)
		{
			Debug.LogError(StringTable.GetText145());
			return;
		}

		m_cMeshFilter = gameObject.GetComponent<MeshFilter>();
		if (null == m_cMeshFilter)
		{
			m_cMeshFilter = gameObject.AddComponent<MeshFilter>();
		}

		m_cMeshRenderer = gameObject.GetComponent<MeshRenderer>();
		if (null == m_cMeshRenderer)
		{
			m_cMeshRenderer = gameObject.AddComponent<MeshRenderer>();
			
			m_cMeshRenderer.material = new Material(cHeatDistortionShader);
			m_cMeshRenderer.material.name = USED_NAME;
		}
		
		m_cMaterial = m_cMeshRenderer.material;
		// A material whose name differs from USED_NAME is replaced by a fresh one on the heat
		// distortion shader.
		if(null == m_cMaterial || !string.Equals(m_cMaterial.name, USED_NAME))
		{
			m_cMeshRenderer.material = new Material(cHeatDistortionShader);
			m_cMeshRenderer.material.name = USED_NAME;
			m_cMaterial = m_cMeshRenderer.material;
		}
		
		if(null == m_cMaterial)
		{
			Debug.LogError(StringTable.GetText146());
			return;
		}

		if (m_useAspectRatioCorrect)
		{
			m_cMaterial.EnableKeyword(StringTable.GetText147());
		}
		else
		{
			m_cMaterial.DisableKeyword(StringTable.GetText147());
		}
		
		// A grid side needs at least two vertices; InitQuardTrianglesAdv divides by count - 1.
		m_meshVertexPerWidth = m_meshVertexPerWidth < 2 ? 2 : m_meshVertexPerWidth;
		m_meshVertexPerHeight = m_meshVertexPerHeight < 2 ? 2 : m_meshVertexPerHeight;

		m_nRtWidth = Screen.width;
		m_nRtHeight = Screen.height;

		if(m_limitRenderTextureSize)
		{
			if(m_nRtWidth > 512 || m_nRtHeight > 512)
			{
				// E.g. 1920x1080 gives scale 1.777…, width 512 and height (int)(512/1.777…) = 288;
				// for 1080x1920 the height becomes 512 and the width (int)(512*0.5625) = 288.
				float scale = m_nRtWidth/(float)m_nRtHeight;
				if(m_nRtWidth > m_nRtHeight)
				{
					m_nRtWidth = 512;
					m_nRtHeight = (int)(m_nRtWidth/scale);
				}
				else
				{
					m_nRtHeight = 512;
					m_nRtWidth = (int)(m_nRtHeight*scale);
				}
			}
		}
		
		if(!m_useTemporaryRenderTexture)
		{
			// The persistent texture is created once here; in temporary mode it is obtained on
			// each start instead.
			m_cRenderTexture = new RenderTexture(m_nRtWidth, m_nRtHeight, m_nRtDepthBuffer,m_cRtFormat,m_cRtReadWrite);
			if(null == m_cRenderTexture)
			{
				Debug.LogError(StringTable.GetText148());
				return;
			}

			m_cRenderTexture.Create();
		}
		// The mesh is sized from the local camera's pixel height at this moment and is built only
		// here.
		InitQuardTrianglesAdv();

		string[] cShaderPropNames = System.Enum.GetNames(typeof(HeatDistortionProperty));
		m_nShaderPropertyNameMainTex = Shader.PropertyToID(StringTable.GetText133());
		for(int i = 0; i < POSITION_COUNT; i++)
		{
			for(int j = 0; j < (int)HeatDistortionProperty.Reserved; j++)
			{
				// E.g. slot 0 gets "Position0" … "ColorTintDumpScale0", and slot 4 gets
				// "Position4" … "ColorTintDumpScale4".
				m_aShaderPropertyName[i, j] = Shader.PropertyToID(cShaderPropNames[j] + i);
			}
		}

		m_bInitialize = true;
	}

	public bool IsInitialized()
	{
		return m_bInitialize;
	}
	
	/// <summary>
	/// check that we can support this kind of effect, we need render texture support and image effect support
	/// </summary>
	public bool IsSupport()
	{
		if (!SystemInfo.supportsImageEffects || !SystemInfo.supportsRenderTextures)
			return false;
		if (null==m_cMaterial || null == m_cMaterial.shader)
			return false;
		if (!m_cMaterial.shader.isSupported)
			return false;
		return true;
	}
	
	/// <summary>
	/// start the distortion effect at the screen position of the given world position
	/// </summary>
	public bool StartHeatDistortion(Vector3 vStartWorldPos,
		                                float fExistTime,
		                                float fAmplitude,
		                                float fAmplitudeDumpSpeed,
		                                float fFrequency,
		                                float fSpeed,
		                                Color cColorTint, 
		                                float fColorTintIntensity,
		                                float fColorTintDumpScale)
	{
		if (!IsInitialized())
			return false;
		if (null == m_cMaterial)
			return false;
		if (!IsSupport())
			return false;
		
		// x and y are main-camera pixel coordinates and z is the depth from that camera; w is set
		// to 1.
		Vector3 vStartScreenPos3 = m_cMainCamera.WorldToScreenPoint(vStartWorldPos);
		Vector4 vStartScreenPos = new Vector4(vStartScreenPos3.x, vStartScreenPos3.y, vStartScreenPos3.z, 1.0f);
		
		if (m_bStart)
		{
			//find a position where is no active data, update the process data using the position index,
			//it's obviously, the remained time keep the shorter one

			int nEmptyPosIdx = -1;
			// The slot is the first free one; otherwise it is the one with the least time left.
			// Times [0.5, 0, 1.2, 0, 0.3] pick slot 1, and [0.5, 0.8, 1.2, 0.9, 0.3] pick slot 4.
			// Because the minimum starts at float.MaxValue, a slot is always found.
			int nMoreSoonPosIdx = -1;
			float fMoreSoonPosTime = float.MaxValue;
			for(int i = 0; i < POSITION_COUNT; i++)
			{
				if(nEmptyPosIdx == -1 && m_aEffectExistTimeForPosition[i] <= 0.0f)
					nEmptyPosIdx = i;
				if(fMoreSoonPosTime > m_aEffectExistTimeForPosition[i])
				{
					nMoreSoonPosIdx = i;
					fMoreSoonPosTime = m_aEffectExistTimeForPosition[i];
				}
			}
			
			int nTargetPosIdx = nEmptyPosIdx >= 0 && nEmptyPosIdx < POSITION_COUNT ? nEmptyPosIdx : nMoreSoonPosIdx;

			// Passes a null texture because the capture was bound as the main texture when the
			// effect began.
			UpdateMaterialProperty(m_cMaterial,
				nTargetPosIdx,
				null,
				vStartScreenPos, 
				Time.timeSinceLevelLoad, 
				fAmplitude, 
				fAmplitudeDumpSpeed,
				fFrequency,
				fSpeed,
				cColorTint, 
				fColorTintIntensity, 
				fColorTintDumpScale);

			// The overall time is extended only if this source outlasts the current one.
			m_fEffectExistTime = Mathf.Max(m_fEffectExistTime, fExistTime);
			m_aEffectExistTimeForPosition[nTargetPosIdx] = fExistTime;
			
			return true;
		}
		
		if(m_useTemporaryRenderTexture)
		{
			// A pooled texture is taken on each start and returned in StopHeatDistortion.
			m_cRenderTexture = RenderTexture.GetTemporary(m_nRtWidth, m_nRtHeight, m_nRtDepthBuffer,m_cRtFormat,m_cRtReadWrite);
			if(null == m_cRenderTexture)
			{
				return false;
			}
			
			m_cRenderTexture.Create();
		}
		else if(null == m_cRenderTexture)
		{
			return false;
		}
		
		if(!m_cRenderTexture.IsCreated())
			return false;

		UpdateMaterialProperty(m_cMaterial, 
			0, 
			m_cRenderTexture, 
			vStartScreenPos, 
			Time.timeSinceLevelLoad, 
			fAmplitude, 
			fAmplitudeDumpSpeed,
			fFrequency,
			fSpeed,
			cColorTint, 
			fColorTintIntensity, 
			fColorTintDumpScale);
		
		// From here the main camera renders into the texture instead of the screen, and the local
		// camera draws it back through the distortion quad.
		m_cMainCamera.targetTexture = m_cRenderTexture;
		
		m_cLocalCamera.enabled = true;
		
		// The first source always uses slot 0; the other slots are cleared so stale values from a
		// previous run do not show.
		m_fEffectExistTime = fExistTime;
		m_aEffectExistTimeForPosition[0] = fExistTime;
		for(int i = 1; i < POSITION_COUNT; i++)
			m_aEffectExistTimeForPosition[i] = 0.0f;
		
		//disable position material settings
		for(int i = 1; i < POSITION_COUNT; i++)
		{
			m_cMaterial.SetFloat(m_aShaderPropertyName[i, (int)HeatDistortionProperty.Time], 0.0f);
		}
		
		m_bStart = true;

		return true;
	}
	
	/// <summary>
	/// called when heat distortion effect be finished
	/// </summary>
	protected void StopHeatDistortion()
	{
		// Reached only while m_bStart is set, which requires a completed Initialize, so the
		// cameras and material exist.
		m_cMaterial.SetTexture(m_nShaderPropertyNameMainTex, null);
		m_cMainCamera.targetTexture = null;
		m_cLocalCamera.enabled = false;

		if(m_useTemporaryRenderTexture)
		{
			RenderTexture.ReleaseTemporary(m_cRenderTexture);
			m_cRenderTexture = null;
		}
		ResetEffectExistTime();
		
		m_bStart = false;
	}
	
	/// <summary>
	/// update material property with material,texture param and position param
	/// </summary>
	protected void UpdateMaterialProperty(Material cMat,
		                                      int nPosIdx, 
		                                      Texture cTexture,
		                                      Vector4 vStartScreenPos,
		                                      float fCurrentTime,
		                                      float fAmplitude,
		                                      float fAmplitudeDumpSpeed,
		                                      float fFrequency,
		                                      float fSpeed,
		                                      Color cColorTint,
		                                      float fColorTintIntensity,
		                                      float fColorTintDumpScale)
	{
		if(null == cMat)
		{
			Debug.LogError(StringTable.GetText149());
			return;
		}
		// An index outside 0..POSITION_COUNT-1 is logged and writes nothing.
		if(nPosIdx < 0 ||nPosIdx >= POSITION_COUNT)
		{
			Debug.LogError(StringTable.GetText150());
			return;
		}
		
		// A null texture leaves the current main texture in place.
		if(null != cTexture)
		{
			m_cMaterial.SetTexture(m_nShaderPropertyNameMainTex, cTexture);
		}
		
		//shader property ( material property )
		m_cMaterial.SetVector(m_aShaderPropertyName[nPosIdx, (int)HeatDistortionProperty.Position], vStartScreenPos);
		// Time stores the level time when the slot started, not its remaining time; idle slots
		// hold 0.
		m_cMaterial.SetFloat(m_aShaderPropertyName[nPosIdx, (int)HeatDistortionProperty.Time], fCurrentTime);
		m_cMaterial.SetFloat(m_aShaderPropertyName[nPosIdx, (int)HeatDistortionProperty.Amplitude], fAmplitude);
		m_cMaterial.SetFloat(m_aShaderPropertyName[nPosIdx, (int)HeatDistortionProperty.AmplitudeDumpSpeed], fAmplitudeDumpSpeed);
		m_cMaterial.SetFloat(m_aShaderPropertyName[nPosIdx, (int)HeatDistortionProperty.Frequency], fFrequency);
		m_cMaterial.SetFloat(m_aShaderPropertyName[nPosIdx, (int)HeatDistortionProperty.Speed], fSpeed);
		m_cMaterial.SetColor(m_aShaderPropertyName[nPosIdx, (int)HeatDistortionProperty.ColorTint], cColorTint);
		m_cMaterial.SetFloat(m_aShaderPropertyName[nPosIdx, (int)HeatDistortionProperty.ColorTintIntensity], fColorTintIntensity);
		m_cMaterial.SetFloat(m_aShaderPropertyName[nPosIdx, (int)HeatDistortionProperty.ColorTintDumpScale], fColorTintDumpScale);
	}
	
	/// <summary>
	/// reset all effect exist time
	/// </summary>
	protected void ResetEffectExistTime()
	{
		m_fEffectExistTime = 0.0f;
		for(int i = 0; i < POSITION_COUNT; i++)
		{
			m_aEffectExistTimeForPosition[i] = 0.0f;
			// Material writes are skipped before Initialize, so an early reset touches only the
			// arrays.
			if(IsInitialized())
			{
				m_cMaterial.SetFloat(m_aShaderPropertyName[i, (int)HeatDistortionProperty.Time], 0.0f);
			}
		}
	}

	/// <summary>
	/// a mesh that has 2 triangles that compose a full screen quard
	/// </summary>
	protected void InitQuardTriangles()
	{
		// Setting orthographicSize to half the pixel height makes one world unit one screen pixel;
		// the quad spans ±x, ±y at z = 1 in front of the camera.
		m_cLocalCamera.orthographicSize = m_cLocalCamera.pixelHeight / 2.0f;
		float x = m_cLocalCamera.orthographicSize * m_cLocalCamera.aspect;
		float y = m_cLocalCamera.orthographicSize;

		Vector3[] vertices = new Vector3[4];
		int[] triangles = new int[6];
		Vector2[] uv = new Vector2[4];
		
		vertices[0] = new Vector3(-x, -y, m_fMeshVertexZ);
		vertices[1] = new Vector3(-x, y, m_fMeshVertexZ);
		vertices[2] = new Vector3(x, y, m_fMeshVertexZ);
		vertices[3] = new Vector3(x, -y, m_fMeshVertexZ);
		
		uv[0] = new Vector2(0.0f, 0.0f);
		uv[1] = new Vector2(0.0f, 1.0f);
		uv[2] = new Vector2(1.0f, 1.0f);
		uv[3] = new Vector2(1.0f, 0.0f);
		
		triangles[0] = 0;
		triangles[1] = 1;
		triangles[2] = 2;
		triangles[3] = 0;
		triangles[4] = 2;
		triangles[5] = 3;

		m_cMeshFilter.mesh = new Mesh();
		m_cMeshFilter.mesh.vertices = vertices;
		m_cMeshFilter.mesh.triangles = triangles;
		m_cMeshFilter.mesh.uv = uv;
	}
	
	/// <summary>
	/// a mesh that composite of more than 2 triangles, much more sensitive form in heat distortion
	/// just call this method during initialization,because this method may cost some cpu time
	/// the cost of this method depends on the mesh resolution setting
	/// higher setting in resolution, more heat distortion details
	/// </summary>
	protected void InitQuardTrianglesAdv()
	{
		int nWidth = m_meshVertexPerWidth;
		int nHeight = m_meshVertexPerHeight;
		
		m_cLocalCamera.orthographicSize = m_cLocalCamera.pixelHeight / 2.0f;
		float x = m_cLocalCamera.orthographicSize * m_cLocalCamera.aspect;
		float y = m_cLocalCamera.orthographicSize;
		// Step between neighbouring vertices: the full span 2x divided by count - 1 gaps. For
		// 21x11 at 1920x1080, orthographicSize is 540 and x is 960, giving steps of 96 across and
		// 108 up.
		float halfWidthUnit = x/(nWidth -1) * 2;
		float halfHeightUnit = y/(nHeight -1) * 2;
		
		Vector3[] vertices = new Vector3[nWidth*nHeight];
		// Six indices per cell; a 21x11 grid has 20*10 cells and so 1200 indices.
		int[] triangles = new int[(nWidth - 1) * (nHeight-1) * 3 * 2];
		Vector2[] uv = new Vector2[nWidth*nHeight];
		
		//build triangles
		int a = 0;
		for(int i = 1; i < nHeight; i++)
		{
			for(int j = 1; j < nWidth; j++)
			{
				// Vertex index is row * nWidth + column; each cell (i-1..i, j-1..j) is split into
				// two triangles along the diagonal from its top-left to its bottom-right vertex.
				triangles[a++] = (i-1) * nWidth + (j-1);
				triangles[a++] = i * nWidth + (j-1);
				triangles[a++] = (i-1) * nWidth +j;
				triangles[a++] = (i-1) * nWidth + j;
				triangles[a++] = i * nWidth + (j-1);
				triangles[a++] = i * nWidth + j;
			}
		}
		
		//build vertices & uv
		a = 0;
		for(int i = 0; i < nHeight; i++)
		{
			for(int j =0; j < nWidth; j++)
			{
				// Rows run upward from -y and columns rightward from -x, while UVs go from 0 to 1
				// over the grid so the capture maps across the whole screen.
				vertices[a] = new Vector3(-x + j * halfWidthUnit, -y + i * halfHeightUnit, m_fMeshVertexZ);
				uv[a] = new Vector2(j/(float)(nWidth-1), i/(float)(nHeight-1));
				a++;
			}
		}
		
		//set mesh
		m_cMeshFilter.mesh = new Mesh();
		m_cMeshFilter.mesh.vertices = vertices;
		m_cMeshFilter.mesh.triangles = triangles;
		m_cMeshFilter.mesh.uv = uv;
	}
}
