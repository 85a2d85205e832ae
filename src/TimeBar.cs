/*
 * Each frame, when the mode is LimitTime or Mix, sets the bar's x scale from time_game as a share
 * of gameTime.
 */
using UnityEngine;

public class TimeBar : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        GameManager_FT gm = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManager_FT>();
        if (gm.gameMode == GameManager_FT.GameMode.LimitTime || gm.gameMode == GameManager_FT.GameMode.Mix)
        {
            // For example, a time_game of 30 with a gameTime of 60 gives an x scale of 5, and a
            // time_game equal to gameTime gives 10.
            this.transform.localScale = new Vector3(Global_FT.time_game / Service.getInstance().f_getGameData().gameTime * 10, 10, 1);
        }
    }
}
