/*
 * Returns a random point on z zero inside the box between minimum and maximum.
 */
using UnityEngine;

public class SpawnPointController : MonoBehaviour {
    public Vector2 minimum;
    public Vector2 maximum;

    public Vector3 GetSpawnPoint(){
       return new Vector3(Random.Range(minimum.x,maximum.x),Random.Range(minimum.y,maximum.y),0f);
    }
}
