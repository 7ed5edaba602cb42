/*
 * Marks its GameObject in Awake so Unity keeps it alive when a new scene loads.
 */
using System;
using UnityEngine;


public class DontDestroyOnLoad : MonoBehaviour
{
	private void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
	}
}
