/*
 * Static helpers. AddOrRemoveCoins adds a signed amount to the saved Coins, saves it and mirrors
 * the total in Coin. DestroyObject is a coroutine that destroys an object after a delay in
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class  Variables {

    public static int Coin;

    public static int prefabspawnned;


    public static void AddOrRemoveCoins(int Coins)
    {
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + Coins);
        PlayerPrefs.Save();
        Coin= PlayerPrefs.GetInt("Coins");
    }

    public static IEnumerator DestroyObject(GameObject obj, float time)
    {
        yield return new WaitForSeconds(time);
        Object.Destroy(obj);
    }

}
