/*
 * Each frame, and in the editor too, writes unscaled time divided by 20 to the global shader float
 * globalUnscaledTime.
 */
using UnityEngine;

namespace AllIn1SpriteShader
{
    [ExecuteInEditMode]
    public class SetGlobalTime : MonoBehaviour
    {
        int globalTime;
        void Start()
        {
            globalTime = Shader.PropertyToID("globalUnscaledTime");
        }

        void Update()
        {
            Shader.SetGlobalFloat(globalTime, Time.unscaledTime / 20);
        }
    }
}
