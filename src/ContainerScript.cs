/*
 * Fills a newly spawned container with one randomly chosen pattern prefab as its child, unless the
 * container is flagged isFirst.
 */
using UnityEngine;
using System.Collections.Generic;

public class ContainerScript : MonoBehaviour
{
    public List<GameObject> patternsList;

    public bool isFirst;

    // Use this for initialization
    void Start()
    {
        // Start runs after Instantiate returns, so the isFirst flag that FingerObstacles sets on a
        // new instance is already in place here.
        if (!isFirst)
        {
            GameObject go = Instantiate(patternsList[UnityEngine.Random.Range(0, patternsList.Count)], this.transform.position, Quaternion.identity) as GameObject;
            go.transform.parent = this.transform;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
