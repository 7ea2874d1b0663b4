/*
 * Controls the car being parked while it rides on the move object. Holding the mouse adds up time
 * in t, and after 0.2 s park slides and turns the car toward parkD while the skid objects and
 * sound play. A release before 0.5 s puts the car back on its parent. A later release stops the
 * carrier, removes this component, and uses move.stop2 to detach the car, attach AfterPark and
 * spawn the next car. Hitting a ParkedCar, entering a WrongPlace trigger or a failed release in
 * the lane sets GameManager.HitAnotherCar, which blocks input and brings in the police car.
 */
using UnityEngine;

public class Player : MonoBehaviour
{

    Rigidbody thisRigidbody;
	public ParkDirection parkD;

	void Start() {
		thisRigidbody = GetComponent<Rigidbody> ();
        // CurrentCar indexes Cars directly and reads 0 when nothing is saved.
        Cars[PlayerPrefs.GetInt("CurrentCar")].SetActive(true);

        AudioManager._instance.PlaySound("car");
    }

	/// <summary>
	/// Seconds the mouse has been held in the current press; both release paths reset it to 0.
	/// </summary>
	float t;

    public GameObject[] Cars;
    
	public GameObject[] Skids;


    /// <summary>
    /// Turn angle in degrees, eased toward 210 by park.
    /// </summary>
    public float value;

	void Update () {

		if (Input.GetMouseButton (0)) {

            if (GameManager._gameManager.HitAnotherCar)
            {
                return;
            }

		
			t += Time.deltaTime;

			// The first 0.2 s of a hold only counts time, so a short tap does not move the car.
			if (t > 0.2f) {
				
				park (parkD);
			}


			foreach (GameObject skids in Skids) {
				skids.SetActive (true);
			}
           AudioManager._instance.PlaySound("skid");
        }
	


		if (Input.GetMouseButtonUp (0)) {

            if (GameManager._gameManager.HitAnotherCar)
            {
                return;
            }
            // A release under 0.5 s restores the parent's position and a zero rotation, undoing
            // the slide that began at 0.2 s.
            if (t < 0.5f)
            {
                t = 0;
                transform.localEulerAngles = Vector3.zero;
                transform.position = transform.parent.position;
                AudioManager._instance.StopSound("skid");

                return;
            }

            if (GameManager._gameManager.HitAnotherCar)
            {
                return;
            }
            // stop halts the carrier's forward motion, and stop2 makes the block below detach this
            // car and spawn the next one later in this same Update.
            FindObjectOfType<move>().stop = true;
            FindObjectOfType<move>().stop2 = true;
            t = 0;

            // Destroy takes effect after this frame, so the rest of this Update still runs.
            Destroy(GetComponent<Player>());

            transform.name = "Car";



            #region  Gameover

            // A car released with x strictly between -1 and 1 is still in the lane. With Forward
            // or Right it falls under physics, ends the run and shows the police car after 3 or 1
            // seconds.
            if (transform.position.x < 1)
            {
                if (transform.position.x > -1)
                {

                    if (parkD==ParkDirection.Forward)
                    {
                        thisRigidbody.isKinematic = false;

                        thisRigidbody.useGravity = true;

                        GameManager._gameManager.HitAnotherCar = true;

                        FindObjectOfType<move>().stop = true;


                        GameManager._gameManager.StartCoroutine(GameManager.WaitAndperform(3, () => {
                            FindObjectOfType<FollowPlayer>().ShowPoliceCar();
                        }));

                    }
                    if (parkD == ParkDirection.Right)
                    {
                        thisRigidbody.isKinematic = false;

                        thisRigidbody.useGravity = true;

                        GameManager._gameManager.HitAnotherCar = true;

                        FindObjectOfType<move>().stop = true;


                        GameManager._gameManager.StartCoroutine(GameManager.WaitAndperform(1, () => {
                            FindObjectOfType<FollowPlayer>().ShowPoliceCar();
                        }));

                    }
                }
            }

            #endregion

            AudioManager._instance.StopSound("skid");
        }


		// Detaching leaves the car where it stopped, and AfterPark receives the direction as text,
		// such as "Right". playerTrans is cleared before spawnNextCar assigns the new car.
		if (FindObjectOfType<move>().stop2)
        {
            if (GameManager._gameManager.HitAnotherCar)
            {
                return;
            }
            FindObjectOfType<move>().stop2 = false;
			FindObjectOfType<move>().playerTrans.transform.parent = null;

            FindObjectOfType<move>().playerTrans.gameObject.AddComponent<AfterPark>().ParkSide= parkD.ToString();

            FindObjectOfType<move>().playerTrans = null;

            FindObjectOfType<move>().spawnNextCar();
		}

        var MoveTranPos = FindObjectOfType<move>().transform.position;
        // Only z follows the carrier, so the sideways offset from park is kept while the car keeps
        // pace.
        transform.position = new Vector3(transform.position.x, transform.position.y, MoveTranPos.z);


        // On this path the detached car is destroyed after 5 seconds and the next spawn waits 1
        // second.
        if (FindObjectOfType<move>().stop2)
        {

            StartCoroutine(Variables.DestroyObject(FindObjectOfType<move>().playerTrans.gameObject, 5));

            FindObjectOfType<move>().stop2 = false;
            FindObjectOfType<move>().playerTrans.transform.parent = null;
            FindObjectOfType<move>().playerTrans = null;
           

            StartCoroutine(GameManager.WaitAndperform(1, () => {
                FindObjectOfType<move>().spawnNextCar();
            }));

        }

        var TranPos = transform.position;
        // x is held within ±7.5, so a slide that reaches 8.1 is pulled back to 7.5.
        TranPos.x = Mathf.Clamp(TranPos.x, -7.5f, 7.5f);
        transform.position = new Vector3(TranPos.x, transform.position.y, transform.position.z);

    }


      
    public void park(ParkDirection park)
    {

        switch (parkD)
        {
            case ParkDirection.Left:
                // Both sides move 9 units per second. Left applies the eased angle negated and
                // Right applies it as is. With deltaTime 0.02, value goes from 0 to 12.6 in the
                // first frame.
                transform.position += Vector3.left * Time.deltaTime * 9f;

                value = Mathf.Lerp(value, 210, Time.deltaTime * 3f);

                transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, - value, transform.localEulerAngles.z);
                  
                break;
            case ParkDirection.Right:
                transform.position += Vector3.right * Time.deltaTime * 9f;

                value = Mathf.Lerp(value, 210, Time.deltaTime * 3f);

                transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, value, transform.localEulerAngles.z);

                break;

        }

    
    }

    void OnCollisionEnter(Collision incoming)
    {
        if (incoming.transform.name.Contains("ParkedCar"))
        {
            // The parked car gets an impulse of five times this car's velocity.
            incoming.collider.GetComponent<Rigidbody>().AddForce(thisRigidbody.velocity * 5, ForceMode.Impulse);


            thisRigidbody.isKinematic = false;

            thisRigidbody.useGravity = true;

            // The check stops the police car from being shown twice when hits repeat.
            if (!GameManager._gameManager.HitAnotherCar)
            {
                FindObjectOfType<FollowPlayer>().ShowPoliceCar();
            }

            GameManager._gameManager.HitAnotherCar = true;


            foreach (ContactPoint contact in incoming.contacts)
            {
                Instantiate(GameManager._gameManager.HitEffect, contact.point, Quaternion.identity);
            }
            

        }
        // A Limit contact halts the carrier but leaves this car's input active.
        if (incoming.transform.name.Contains("Limit"))
        {
            FindObjectOfType<move>().stop = true;

        }
    }

    void OnTriggerEnter(Collider incoming)
    {

        if (incoming.name.Contains("WrongPlace"))
        {
            Debug.Log("w");
            thisRigidbody.isKinematic = false;

            thisRigidbody.useGravity = true;

            if (!GameManager._gameManager.HitAnotherCar)
            {
                FindObjectOfType<FollowPlayer>().ShowPoliceCar();
            }

            GameManager._gameManager.HitAnotherCar = true;
        }
    }
}
