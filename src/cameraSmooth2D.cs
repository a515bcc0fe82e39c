using UnityEngine;

/// <summary>
/// The main camera's follow script: eases toward the target's x every frame, and toward its y too
/// while camaracheckY is set. While cameraShake is set the camera jitters around that point.
/// </summary>
[System.Serializable]
public class cameraSmooth2D : MonoBehaviour
{
	public static bool camaracheckY = false;
	public static bool cameraShake = false;

	public Transform target;
	public float smooth = 5f;
	public float shakeRange = 0.2f;

	// Last frame's jitter, kept apart from the followed position.
	Vector3 shake;

	void LateUpdate()
	{
		if (target == null) return;
		Vector3 position = transform.position - shake;
		position.x = Mathf.Lerp(position.x, target.position.x, Time.deltaTime * smooth);
		if (camaracheckY) position.y = Mathf.Lerp(position.y, target.position.y, Time.deltaTime * smooth);
		shake = cameraShake ? new Vector3(Random.Range(-shakeRange, shakeRange), Random.Range(-shakeRange, shakeRange), 0) : Vector3.zero;
		transform.position = position + shake;
	}
}
