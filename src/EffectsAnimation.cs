/*
 * Forwards an effect id to the Effects component on the object named "System".
 */
using UnityEngine;

public class EffectsAnimation : MonoBehaviour
{
    GameObject effects;
    private void Awake() {
        effects = GameObject.Find("System");
    }

    public void getEffect(int idEffect)
    {
        effects.GetComponent<Effects>().feedback(idEffect);
    }
}
