/*
 * Moves a carrier forward along z at speed and holds the current player car as its child. Update
 * stops moving on game over, on a win, after a car hit, or while stop is set. spawnNextCar creates
 * PlayerPrefab at the carrier with zero rotation, parents it and clears stop, unless the game has
 * ended.
 */
using UnityEngine;

public class move : MonoBehaviour
{
	public Transform PlayerPrefab;
    public float speed;
    public bool isMoveing;
    public Transform  playerTrans;

    public Vector3 maxAngle;
    public Vector3 LeftMaxAngle;

    public float MaxSpeed;

    public bool stop, stop2;
    void Update()
    {
        if (GameManager._gameManager.gameoverbool)
        {
            return;
        }
        if (GameManager._gameManager.gamewinbool)
        {
            return;
        }

        if (GameManager._gameManager.HitAnotherCar)
        {
            return;
        }
        if (!stop)
            transform.position += Vector3.forward * Time.deltaTime * speed;

        speed = Mathf.Clamp(speed, 0, MaxSpeed);


    }

    public void spawnNextCar()
    {
        if (GameManager._gameManager.gameoverbool)
        {
            return;
        }
        if (GameManager._gameManager.gamewinbool)
        {
            return;
        }


        playerTrans = Instantiate(PlayerPrefab, transform.position, Quaternion.identity);

        playerTrans.position = transform.position;
        playerTrans.localEulerAngles = Vector3.zero;

        // Parenting makes the new car travel with the carrier until Player detaches it.
        playerTrans.parent = transform;
        stop = false;

    }


}
