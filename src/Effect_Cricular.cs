/*
 * Drives a circular effect shader through this mesh's own material instance; Progress is clamped
 * to 0–1 and sets _Angle to 360×(1−p), so 0.25 gives 270.
 */
using UnityEngine;

public class Effect_Cricular : MonoBehaviour 
{
 
	private Material mat;
	private float _progress;

	void Start()
	{
		mat = GetComponent<MeshRenderer>().material;
	}

	public float Progress
	{
		get
		{
			return _progress;
		}
		set
		{
			_progress = Mathf.Clamp01(value);
			if (mat != null)
			{
				mat.SetFloat("_Angle", 360f*(1f - _progress));
			}
		}
	}

	public void SetColor(Color color)
	{
		if (mat != null)
		{
			mat.SetVector("_Color", color);
		}
	}
		
}
