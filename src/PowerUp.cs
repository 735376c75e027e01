/*
 * On each eventPowerUp call, gives each of two power-up prefabs a chance to spawn at a random
 * point in the configured X/Y box at depth spawnZ. Both can spawn in the same call.
 */
using UnityEngine;

public class PowerUp : MonoBehaviour
{
    [SerializeField] private float spawnMaxX;
    [SerializeField] private float spawnMinX;
    [SerializeField] private float spawnMaxY;
    [SerializeField] private float spawnMinY;
    [SerializeField] private float spawnZ;

    //array de powerups
    [SerializeField] GameObject[] powerUps;

    public void eventPowerUp()
    {
        
        // Each Random.Range call is a fresh roll, and the integer max is exclusive, so every test
        // has a 1 in 19 chance. With three independent tests, the chance is 1 − (18/19)³ ≈ 15%.
        if (Random.Range(1, 20) == 3 || Random.Range(1, 20) == 7 || Random.Range(1,20) == 14)
        {
            Instantiate(powerUps[0], new Vector3(Random.Range(spawnMinX,spawnMaxX), Random.Range(spawnMinY, spawnMaxY), spawnZ), transform.rotation);
        }

        //PowerUp 2
        if (Random.Range(1, 20) == 1 || Random.Range(1, 20) == 6 || Random.Range(1, 21) == 20)
            Instantiate(powerUps[1], new Vector3(Random.Range(spawnMinX, spawnMaxX), Random.Range(spawnMinY, spawnMaxY), spawnZ), transform.rotation);

    }

    
}
