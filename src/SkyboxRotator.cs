/*
 * While toggled on, each frame sets the skybox's _Rotation to elapsed game time times
 * RotationPerSecond.
 */
using UnityEngine;

public class SkyboxRotator : MonoBehaviour {

    public float RotationPerSecond = 1f;
    private bool _rotate;

    protected void Update()
    {
        if (_rotate)
        {
            RenderSettings.skybox.SetFloat("_Rotation", Time.time*RotationPerSecond);
        }
    }

	public void ToggleSkyboxRotation()
	{
		_rotate = !_rotate;
	}

}
