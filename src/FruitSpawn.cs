/*
 * While enabled, repeatedly waits a random time between mins and max seconds, picks a random spawn
 * point and fruit entry, and instantiates that prefab there. It renames the prefab's child called
 * "banana" to the entry's nome, then destroys the spawned object after 5 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FruitSpawn : MonoBehaviour
{
    public float mins = .5f, max = 1; 

    [System.Serializable]
    public class fruitprefab
    {
        public string nome;
        public GameObject prefab;
    }

    public List<fruitprefab> fruits;
    public Transform[] spawnrandom;

    IEnumerator Spawn()
    {
        while (true)
        {
            float timer = Random.Range(mins, max);
            yield return new WaitForSeconds(timer);

            int spawnIndex = Random.Range(0, spawnrandom.Length);

            Transform spawnpoint = spawnrandom[spawnIndex];

            int rand = Random.Range(0, fruits.Count);
            GameObject spawnFruit = Instantiate(fruits[rand].prefab, spawnpoint.position, spawnpoint.rotation);
            // The child gets the entry's nome, which is the name that slicing compares against the
            // target label.
            spawnFruit.transform.Find("banana").name = fruits[rand].nome;
            Destroy(spawnFruit, 5f);
        }
    }

    private void OnEnable()
    {
        StartCoroutine(Spawn());
    }

}
