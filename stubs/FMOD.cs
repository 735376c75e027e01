// Stand-in for FMOD's Unity integration (FMODUnity): no sound, each one-shot event path is written to
// the console.
using UnityEngine;

namespace FMODUnity
{
    public static class RuntimeManager
    {
        public static void PlayOneShot(string path, Vector3 position)
        {
            System.Console.WriteLine("[sound] " + path);
        }
    }
}
