/*
 * Triggers a heat distortion at this object's position each time it is enabled. It uses the
 * YwHeatDistortionCheap component that Awake finds by tag and passes the inspector values either
 * at once or after m_delayTime seconds through a coroutine. If no tagged object or component is
 * found, enabling does nothing.
 */
using UnityEngine;
using System.Collections;

public class PlayHeatDistortionCheap : MonoBehaviour
{
	public float m_lifeTime = 1.0f;
	public float m_delayTime = 0.0f;
	public float m_amplitude = 0.2f;
	public float m_amplitudeDumpSpeed = 1.0f;
	public float m_frequency = 30.0f;
	public float m_speed = 20.0f;
	public Color m_colorTint = Color.red;
	public float m_colorTintIntensity = 2.0f;
	public float m_colorTintDumpScale = 0.03f;
	
	private YwHeatDistortionCheap m_cHeatDistortion = null;

	// Use this for initialization
	void Awake ()
	{
		if(null == m_cHeatDistortion)
		{
			// The tag looked up is the LAYER_NAME text, so the distortion root must carry a tag
			// with that same string; the lookup runs once per Awake.
			GameObject cRoot = GameObject.FindWithTag(YwHeatDistortionCheap.LAYER_NAME);
			if(null != cRoot)
				m_cHeatDistortion = cRoot.GetComponent<YwHeatDistortionCheap>();
		}
	}
	
	void OnEnable ()
	{
		if(null != m_cHeatDistortion)
		{
			// Only a strictly positive delay uses the coroutine; zero or negative starts
			// immediately.
			if (m_delayTime > 0.0f)
				StartCoroutine(PlayHeatDistortionDelayed(m_delayTime));
			else
				m_cHeatDistortion.StartHeatDistortion(gameObject.transform.position,
					                m_lifeTime,
					                m_amplitude,
					                m_amplitudeDumpSpeed,
					                m_frequency,
					                m_speed,
					                m_colorTint,
					                m_colorTintIntensity,
					                m_colorTintDumpScale);
		}
	}

	/// <summary>
	/// The position is read after the wait, so movement during the delay shifts where the effect
	/// starts.
	/// </summary>
	IEnumerator PlayHeatDistortionDelayed(float fDelayTime)
	{	
		yield return new WaitForSeconds(fDelayTime);
		m_cHeatDistortion.StartHeatDistortion(gameObject.transform.position,
			                m_lifeTime,
			                m_amplitude,
			                m_amplitudeDumpSpeed,
			                m_frequency,
			                m_speed,
			                m_colorTint,
			                m_colorTintIntensity,
			                m_colorTintDumpScale);
	}
}
