/*
 * Builds a vertical column of obstacle containers spaced 7 units apart and keeps extending it
 * while a game runs. startSetup picks a black or white background at random, resets the spawn
 * height and creates two empty containers followed by 20 patterned ones. Update then adds one
 * container every timeBetween seconds above the last one and slowly speeds up the camera mover.
 * clearObs destroys every tracked container and starts a new list.
 */
using UnityEngine;
using System.Collections.Generic;

public class FingerObstacles : MonoBehaviour
{
    public Transform player;
    public GameObject container;
    public List<Color> colorsList;
    public List<Sprite> facesList;
    public int bgLuck;
    public Sprite bgWhite, bgBlack, bg;
    public float timeBetween;
    float chrono;

    List<GameObject> containersList = new List<GameObject>();
    /// <summary>
    /// Spawn cursor: each call to the one-argument createContainer places a container here and then
    /// moves the cursor 7 units up.
    /// </summary>
    Vector3 pos;
    float lastYpos;

    FingerManager manager;
    public MoveContainer camMovement;
    void Start()
    {
        manager = GetComponent<FingerManager>();
    }

    public void clearObs()
    {
        for (int i = 0; i < containersList.Count; i++)
        {
            Destroy(containersList[i]);
        }
        containersList = new List<GameObject>();
    }

    public void startSetup()
    {
        chrono = 0;

        bgLuck = UnityEngine.Random.Range(0, 2);
        if (bgLuck > 0)
        {
            bg = bgWhite;
        }
        else
        {
            bg = bgBlack;
        }

        // Two empty containers go at y -7 and 0, and the 20 patterned ones follow at 7, 14 … 140.
        pos.y = -7;
        createContainer(true);
        createContainer(true);
        for (int i = 0; i < 20; i++)
        {
            createContainer(false);
        }


    }

    // Update is called once per frame
    void Update()
    {
        if (manager.isGame)
        {
            if (chrono < timeBetween)
                chrono += Time.deltaTime;
            else
            {
                createContainer(false);
                chrono = 0;
            }
            // Speed rises by 0.1 per second until it reaches 7, which takes about 70 seconds from
            // zero. It may end slightly above 7.
            if(camMovement.speed < 7)
            {
                camMovement.speed += 0.1f * Time.deltaTime;

            }
        }
        else
            camMovement.speed = 0;

    }

    public void createContainer(bool isFirst)
    {
        GameObject go = Instantiate(container, pos, Quaternion.identity) as GameObject;
        lastYpos = pos.y;
        pos.y += 7;

        if (isFirst)
        {
            go.GetComponent<ContainerScript>().isFirst = true;
        }
        containersList.Add(go);
    }

    /// <summary>
    /// The pos parameter hides the field, so this overload spawns at the given point and leaves the
    /// shared spawn cursor where it was.
    /// </summary>
    public void createContainer(bool isFirst, Vector3 pos)
    {
        GameObject go = Instantiate(container, pos, Quaternion.identity) as GameObject;
        lastYpos = pos.y;
        pos.y += 7;

        if (isFirst)
        {
            go.GetComponent<ContainerScript>().isFirst = true;
        }
        containersList.Add(go);
    }
}
