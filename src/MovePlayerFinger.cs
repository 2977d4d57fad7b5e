/*
 * During a game, moves the player object to the pointer while the left button or a touch is held,
 * and handles what happens when it touches a trigger.
 */
using UnityEngine;

public class MovePlayerFinger : MonoBehaviour
{
    Vector3 mousePos;
    public FingerManager manager;
    bool isStarted;
    public bool canMove;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (manager.isGame && canMove)
        {
            mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Keeps the object's own depth, because ScreenToWorldPoint returns a z taken from the
            // camera.
            mousePos.z = transform.position.z;


            if (Input.GetMouseButton(0))
            {
                transform.position = mousePos;
            }
        }
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (manager.isGame && canMove)
        {
            // A store name containing "amazon" ends the game at once. Other stores pick a monster
            // colour and show the death panel with the object that was hit.
            if(manager.store.Contains("amazon"))
            {
                manager.endGame();
            }
            else
            {
                gameOver(coll.gameObject);

            }

            
        }
    }

    void gameOver(GameObject go)
    {
        // Random.Range(0, 7) gives an index from 0 to 6, so colorsList needs at least seven
        // entries.
        manager.setMonsterColor(manager.gameObject.GetComponent<FingerObstacles>().colorsList[UnityEngine.Random.Range(0, 7)]);
        manager.showDeathPanel(go);
    }
}
