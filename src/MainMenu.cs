/*
 * Runs the main menu and the garage panel, storing car ownership, the selected car and coins in
 * PlayerPrefs. Garage and Backtomenu slide the two panels sideways with iTween. Start marks car 0
 * as owned and then runs CheckGarage, which names each car under CarParents by its index.
 * UnlockCar later reads that name back from the selected object to find which car to buy or
 * select. Update copies the saved coin count into the label every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.Advertisements;

public class MainMenu : MonoBehaviour {

    public GameObject MenuUI, GarageUI;

    public Text Coins;

    public Transform CarParents;
    public void PlayButton()
    {
        SceneManager.LoadScene("Game");
    }

    public void Garage()
    {
        // Local x 0 brings the garage into view while the menu moves one 1080-unit width to the
        // left, both over 0.3 s; Backtomenu reverses both moves.
        iTween.MoveTo(GarageUI, iTween.Hash("x", 0, "islocal", true, "easetype", iTween.EaseType.easeInCubic, "time", 0.3f));
        iTween.MoveTo(MenuUI, iTween.Hash("x", -1080, "islocal", true, "easetype", iTween.EaseType.easeInCubic, "time", 0.3f));

    }
    public void Backtomenu()
    {
        iTween.MoveTo(GarageUI, iTween.Hash("x", 1080, "islocal", true, "easetype", iTween.EaseType.easeInCubic, "time", 0.3f));
        iTween.MoveTo(MenuUI, iTween.Hash("x", 0, "islocal", true, "easetype", iTween.EaseType.easeInCubic, "time", 0.3f));

    }

    void Start () {
        // Setting Car0 on every start makes the first car always count as owned, whatever was
        // saved.
        PlayerPrefs.SetInt("Car0", 1);

        CheckGarage();
    }
	
	void Update () {

        Coins.text = PlayerPrefs.GetInt("Coins").ToString();

	}

    void CheckGarage()
    {
        for (int i = 0; i < CarParents.childCount; i++)
        {
            // The index as a name is the link UnlockCar relies on: the third child becomes "2" and
            // maps to the key "Car2".
            CarParents.GetChild(i).gameObject.name = i.ToString();
            // The second child is shown only when the car's flag is 0 or not yet saved.
            if (PlayerPrefs.GetInt("Car"+i)>0)
            {
                CarParents.GetChild(i).GetChild(1).gameObject.SetActive(false);
            }
            else
            {
                CarParents.GetChild(i).GetChild(1).gameObject.SetActive(true);
            }
        }
    }
    public void UnlockCar()
    {

        // The selected object must be one of the cars renamed in CheckGarage. Otherwise int.Parse
        // throws.
        string indexnumber = EventSystem.current.currentSelectedGameObject.name;

        if (PlayerPrefs.GetInt("Car" + indexnumber) > 0)
        {
            PlayerPrefs.SetInt("CurrentCar", int.Parse(indexnumber));
        }
        else
        {
            // Buying costs 100 coins and only marks the car as owned without selecting it, so a
            // second press sets CurrentCar; below 100 coins nothing changes.
            if (PlayerPrefs.GetInt("Coins") >= 100)
            {
                PlayerPrefs.SetInt("Car" + indexnumber, 1);
                PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 100);
            }
        }


    }
}
